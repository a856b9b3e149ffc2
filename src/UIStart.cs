/*
 * Two seconds after each show, calls OnAninationFinish, which must be set by then.
 */
using UnityEngine;

public class UIStart : UIBase<UIStart>
{
    private const float ANIMATION_TIME = 2f;

    public EventDelegate.Callback OnAninationFinish;

    protected override void OnShow()
    {
        Invoke("onAnimationEnd", ANIMATION_TIME);
    }

    private void onAnimationEnd()
    {
        OnAninationFinish();
    }
}
