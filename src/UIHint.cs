using UnityEngine;

public class UIHint : UIBase<UIHint>
{
    public void ShowHint(string text, EHint kind)
    {
    }
}
