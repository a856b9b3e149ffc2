using UnityEngine;

public class UIMessage : UIBase<UIMessage>
{
    public void OnNo()
    {
    }
    public void ShowMessage(string title, string message, EventDelegate.Callback onYes = null, EventDelegate.Callback onNo = null, bool yesOnly = false)
    {
    }
    public void ShowMessage(string title, string message, System.Action<object> onYes, System.Action<object> onNo, object param, bool yesOnly = false)
    {
    }
}
