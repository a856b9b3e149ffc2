/*
 * Both ShowMessage overloads end in the second, which stores the callbacks and parameter for the
 * next answer and hides the No button for yes-only questions. The callback overload wraps each
 * callback in a lambda that ignores the parameter and skips a null one. An answer hides the screen
 * before running its callback, so that callback can show another message without it being hidden
 * again.
 */
using System;
using UnityEngine;

/// <summary>
/// A yes/no question; either answer closes it and then runs its callback with the object given.
/// </summary>
public class UIMessage : UIBase<UIMessage>
{
    private UIMessageComponent mComponent;
    private Action<object> mOnYes;
    private Action<object> mOnNo;
    private object mParam;

    protected override void InitComponent()
    {
        mComponent = gameObject.GetComponent<UIMessageComponent>();
        mComponent.ButtonYes.SetCallback(OnYes);
        mComponent.ButtonNo.SetCallback(OnNo);
    }

    public void ShowMessage(string title, string message, EventDelegate.Callback onYes = null, EventDelegate.Callback onNo = null, bool yesOnly = false)
    {
        ShowMessage(title, message, p => call(onYes), p => call(onNo), null, yesOnly);
    }

    public void ShowMessage(string title, string message, Action<object> onYes, Action<object> onNo, object param, bool yesOnly = false)
    {
        mOnYes = onYes;
        mOnNo = onNo;
        // Only one question is held: a second ShowMessage before an answer replaces the first
        // one's callbacks and parameter.
        mParam = param;
        mComponent.LabelTitle.text = title;
        mComponent.LabelMessage.text = message;
        mComponent.ButtonNo.gameObject.SetActive(!yesOnly);
        Visible = true;
    }

    public void OnYes()
    {
        close(mOnYes);
    }

    public void OnNo()
    {
        close(mOnNo);
    }

    private void close(Action<object> callback)
    {
        Visible = false;
        if (callback != null)
        {
            callback(mParam);
        }
    }

    private static void call(EventDelegate.Callback callback)
    {
        if (callback != null)
        {
            callback();
        }
    }
}
