/// <summary>
/// A row of the Channel table: an id and a name.
/// </summary>
public class TChannelData
{
    public int ID;
    public string Name;
}
