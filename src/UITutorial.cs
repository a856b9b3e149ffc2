using UnityEngine;

public class UITutorial : UIBase<UITutorial>
{
    public int BGDepth;
    public void SetParent(Transform parent)
    {
    }
    public void SetTutorialPanel(int index)
    {
    }
    public void SetHandPosition(int index, Vector3 position)
    {
    }
    public void SetHintPosition(int index, Vector3 position)
    {
    }
    public void SetTutorialDone(int index)
    {
    }
    public void SetTutorialSkip()
    {
    }
}
