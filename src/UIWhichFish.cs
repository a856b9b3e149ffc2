/// <summary>
/// A mini-game screen with nothing beyond UIGameBase's back handling.
/// </summary>
public class UIWhichFish : UIGameBase<UIWhichFish>
{
}
