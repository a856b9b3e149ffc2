/// <summary>
/// A request to open a stage with coins; CoinKind 1 is gold, 2 silver.
/// </summary>
public class TSpendCoin
{
    public int StageID;
    public int CoinKind;
    public EventDelegate.Callback OnDone;

    public TSpendCoin(int stageId, int coinKind, EventDelegate.Callback onDone)
    {
        StageID = stageId;
        CoinKind = coinKind;
        OnDone = onDone;
    }
}
