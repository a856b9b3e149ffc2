/// <summary>
/// A row of the stage table. Title, SubTitle and Description are text ids (0 = none); ProductID is
/// a shop table id (0 = none); VideoOpen lists the videos that open the stage.
/// </summary>
public class TStageData
{
    public int ID;
    public int Kind;
    public int Title;
    public int SubTitle;
    public int Description;
    public int Login;
    public int ProductID;
    public int Silver;
    public int Gold;
    public int MobilePoint;
    public bool IsLock;
    public string Thumbnail;
    public int[] VideoOpen;
}
