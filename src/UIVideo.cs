using UnityEngine;

public class UIVideo : UIBase<UIVideo>
{
    public void OnClose()
    {
    }
    public void Stop()
    {
    }
    public void Play()
    {
    }
}
