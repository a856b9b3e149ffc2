/// <summary>
/// A mini-game screen relying wholly on UIGameBase for its back button.
/// </summary>
public class UIHouseHunt : UIGameBase<UIHouseHunt>
{
}
