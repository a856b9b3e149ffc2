/// <summary>
/// A mini-game screen whose only behaviour comes from UIGameBase.
/// </summary>
public class UIQuacksApples : UIGameBase<UIQuacksApples>
{
}
