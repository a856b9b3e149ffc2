using UnityEngine;

/// <summary>
/// The coin bar; it moves onto the screen that shows it, above that screen's panel.
/// </summary>
public class UIMenu : UIBase<UIMenu>
{
    public UIPanel Panel;
    public UILabel LabelGold;
    public UILabel LabelSilver;
    public UIButton ButtonSetting;
    public UIButton ButtonBuyGold;
    public UIMenuAnimation CoinAnimation;

    protected override void InitComponent()
    {
        DestroyWhenHide = false;
        ButtonSetting.SetCallback(OnSetting);
        ButtonBuyGold.SetCallback(OnBuyGold);
    }

    protected override void OnShow()
    {
        RefreshUI();
    }

    public void SetParnet(Transform parent, int depth, bool show)
    {
        transform.SetParent(parent);
        Panel.depth = depth + 1;
        Visible = show;
    }

    public void InitCoin()
    {
        LabelGold.text = GameData.GameRecord.Gold.ToString();
        LabelSilver.text = GameData.GameRecord.Silver.ToString();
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
        CoinAnimation.Play(diff);
    }
}
