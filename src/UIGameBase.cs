using UnityEngine;

/// <summary>
/// A mini-game screen: back leaves it hidden for a quick return and opens the games screen.
/// </summary>
public class UIGameBase<T> : UIBase<T> where T : UIGameBase<T>
{
    public void OnBack()
    {
        Singleton<UI2D>.Get.TempUI = this;
        Visible = false;
        UIBase<UIGames>.Visible = true;
    }
}
