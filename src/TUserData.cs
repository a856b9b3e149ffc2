/// <summary>
/// A video's local file name and whether its download finished.
/// </summary>
public class TUserData
{
    public string FileName;
    public bool IsDownloadDone;
}
