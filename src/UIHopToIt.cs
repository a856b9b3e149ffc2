/// <summary>
/// A mini-game screen with no members beyond what UIGameBase supplies.
/// </summary>
public class UIHopToIt : UIGameBase<UIHopToIt>
{
}
