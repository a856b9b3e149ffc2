/*
 * Shows the record's gold and silver, reread on every show, opens the settings and shop screens
 * from its buttons, and hands coin differences to its animation child.
 */
using UnityEngine;

/// <summary>
/// The coin bar; it moves onto the screen that shows it, above that screen's panel.
/// </summary>
public class UIMenu : UIBase<UIMenu>
{
    private UIMenuComponent mComponent;

    protected override void InitComponent()
    {
        mComponent = gameObject.GetComponent<UIMenuComponent>();
        DestroyWhenHide = false;
        mComponent.ButtonSetting.SetCallback(OnSetting);
        mComponent.ButtonBuyGold.SetCallback(OnBuyGold);
    }

    protected override void OnShow()
    {
        RefreshUI();
    }

    public void SetParnet(Transform parent, int depth, bool show)
    {
        transform.SetParent(parent);
        // One above the host panel's depth, so depth 5 gives 6 and the bar draws over that panel.
        mComponent.Panel.depth = depth + 1;
        Visible = show;
    }

    public void InitCoin()
    {
        mComponent.LabelGold.text = GameData.GameRecord.Gold.ToString();
        mComponent.LabelSilver.text = GameData.GameRecord.Silver.ToString();
    }

    public void RefreshUI()
    {
        InitCoin();
    }

    public void OnSetting()
    {
        UISetting.Visible = true;
    }

    public void OnBuyGold()
    {
        UIShop.Visible = true;
    }

    public void PlayAnimation(TCoinDiff diff)
    {
        mComponent.CoinAnimation.Play(diff);
    }
}
