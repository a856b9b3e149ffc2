using UnityEngine;

public class UIShop : UIBase<UIShop>
{
    public UIButton ButtonClose;

    protected override void InitComponent()
    {
        ButtonClose.SetCallback(OnClose);
    }

    public void OnClose()
    {
        Visible = false;
    }
}
