using UnityEngine;

public class UIMenu : UIBase<UIMenu>
{
    public void InitCoin()
    {
    }
    public void OnBuyGold()
    {
    }
    public void PlayAnimation(TCoinDiff diff)
    {
    }
    public void RefreshUI()
    {
    }
    public void SetParnet(Transform parent, int depth, bool show)
    {
    }
}
