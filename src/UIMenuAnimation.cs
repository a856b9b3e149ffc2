using UnityEngine;

/// <summary>
/// Shows a coin difference ("+100" by the coin it is in) for a moment.
/// </summary>
public class UIMenuAnimation : MonoBehaviour
{
    public enum ERes
    {
        Silver
    }

    private const float SHOW_TIME = 1.5f;

    public UILabel LabelDiff;
    public UISprite SpriteCoin;

    public void Play(TCoinDiff diff)
    {
        LabelDiff.text = "+" + diff.DiffValue;
        SpriteCoin.spriteName = diff.Res.ToString();
        gameObject.SetActive(true);
        Invoke("hide", SHOW_TIME);
    }

    private void hide()
    {
        gameObject.SetActive(false);
    }
}
