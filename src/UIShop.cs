/*
 * The shop screen only hides itself when its close button is pressed.
 */
using UnityEngine;

public class UIShop : UIBase<UIShop>
{
    private UIShopComponent mComponent;

    protected override void InitComponent()
    {
        mComponent = gameObject.GetComponent<UIShopComponent>();
        mComponent.ButtonClose.SetCallback(OnClose);
    }

    public void OnClose()
    {
        Visible = false;
    }
}
