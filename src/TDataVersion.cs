/// <summary>
/// Pairs a data file name with its integer version number.
/// </summary>
public class TDataVersion
{
    public string FileName;
    public int Version;
    public TDataVersion(string name, int ver)
    {
        FileName = name;
        Version = ver;
    }
}
