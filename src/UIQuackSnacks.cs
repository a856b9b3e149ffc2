/// <summary>
/// A mini-game screen that adds nothing to UIGameBase.
/// </summary>
public class UIQuackSnacks : UIGameBase<UIQuackSnacks>
{
}
