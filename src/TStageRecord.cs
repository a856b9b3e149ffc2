/// <summary>
/// A stage's entry in the record; CheckStageOpen reads Open.
/// </summary>
public class TStageRecord
{
    public bool Open;
}
