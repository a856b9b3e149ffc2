/// <summary>
/// A row of the Video table, keyed by ID in GameData.DVideoData.
/// </summary>
public class TVideoData
{
    public int ID;
    public string VideoID;
    public int Title;
    public string FileName;
}
