/// <summary>
/// A row of the RoundAndRound table, looked up by ID in GameData.
/// </summary>
public class TRoundAndRoundData
{
    public int ID;
    public string Name;
    public int PicQuality;
}
