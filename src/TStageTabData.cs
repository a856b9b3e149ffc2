/// <summary>
/// A row of the StageTab table, holding only a tab name.
/// </summary>
public class TStageTabData
{
    public string Name;
}
