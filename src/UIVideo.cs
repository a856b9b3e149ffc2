using UnityEngine;

/// <summary>
/// The video player; closing it ends the tutorial's last step.
/// </summary>
public class UIVideo : UIBase<UIVideo>
{
    public UIButton ButtonClose;
    public UISprite SpriteState;

    protected override void InitComponent()
    {
        ButtonClose.SetCallback(OnClose);
    }

    protected override void OnShow()
    {
        Play();
    }

    public void OnClose()
    {
        if (!GameData.UITutorialFlag[2])
        {
            UITutorial.Get.SetTutorialDone(2);
        }
        Visible = false;
    }

    public void Stop()
    {
        SpriteState.spriteName = "Pause";
    }

    public void Play()
    {
        SpriteState.spriteName = "Play";
    }
}
