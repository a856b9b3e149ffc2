using UnityEngine;

public class UIShop : UIBase<UIShop>
{
    public void OnClose()
    {
    }
}
