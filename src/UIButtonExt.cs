/*
 * Extension helpers for UIButton. Each SetCallback clears onClick before adding its handler, so it
 * replaces earlier handlers instead of adding to them. SetSprite changes both the normal state and
 * the current UISprite, so the new sprite shows at once.
 */
using UnityEngine;

/// <summary>
/// Button helpers: one click callback per button, and its sprite and label.
/// </summary>
public static class UIButtonExt
{
    public static void SetCallback(this UIButton button, EventDelegate.Callback callback)
    {
        button.onClick.Clear();
        button.onClick.Add(new EventDelegate(callback));
    }

    public static void SetCallback(this UIButton button, MonoBehaviour target, string methodName, int param)
    {
        button.onClick.Clear();
        button.onClick.Add(new EventDelegate(target, methodName, param));
    }

    public static void SetSprite(this UIButton button, string spriteName)
    {
        button.normalSprite = spriteName;
        button.GetComponent<UISprite>().spriteName = spriteName;
    }

    public static void SetLabel(this UIButton button, string text)
    {
        // Takes the first UILabel under the button, including inactive ones. A button with no
        // label throws IndexOutOfRangeException.
        button.GetComponentsInChildren<UILabel>(true)[0].text = text;
    }
}
