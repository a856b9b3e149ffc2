using UnityEngine;

/// <summary>
/// A mini-game screen: its ButtonBack (and the back key) leaves it hidden for a quick return and opens the games
/// screen.
/// </summary>
public class UIGameBase<T> : UIBase<T> where T : UIGameBase<T>
{
    protected override void InitComponent()
    {
        transform.Find("ButtonBack").GetComponent<UIButton>().SetCallback(OnBack);
    }

    public void OnBack()
    {
        UI2D.Get.TempUI = this;
        Visible = false;
        UIGames.Visible = true;
    }
}
