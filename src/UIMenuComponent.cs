using UnityEngine;

/// <summary>
/// Holds the coin bar's references.
/// </summary>
public class UIMenuComponent : MonoBehaviour {

    public UIPanel Panel;
    public UILabel LabelGold;
    public UILabel LabelSilver;
    public UIButton ButtonSetting;
    public UIButton ButtonBuyGold;
    public UIMenuAnimation CoinAnimation;
}
