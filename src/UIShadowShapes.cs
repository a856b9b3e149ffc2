/// <summary>
/// A mini-game screen declaring no members beyond UIGameBase's.
/// </summary>
public class UIShadowShapes : UIGameBase<UIShadowShapes>
{
}
