using UnityEngine;

public class UIStart : UIBase<UIStart>
{
    public EventDelegate.Callback OnAninationFinish;
}
