/// <summary>
/// A row of the shop table. ProductID is the store's product id, filled in from the store's list;
/// UnlockStage 99 opens every Kind 1 stage.
/// </summary>
public class TShopData
{
    public int ID;
    public string ProductID;
    public string ProductIDiOS;
    public string Name;
    public float Price;
    public string PriceText;
    public int UnlockStage;
    public int[] UnlockMultiStage;
}
