/// <summary>
/// A mini-game screen adding no members to UIGameBase.
/// </summary>
public class UISoundsLikeFun : UIGameBase<UISoundsLikeFun>
{
}
