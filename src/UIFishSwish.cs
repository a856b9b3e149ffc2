/// <summary>
/// A mini-game screen that adds nothing to UIGameBase's back-button handling.
/// </summary>
public class UIFishSwish : UIGameBase<UIFishSwish>
{
}
