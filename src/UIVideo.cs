/*
 * Showing the player calls Play; Play and Stop only set the state sprite's name to "Play" or
 * "Pause".
 */
using UnityEngine;

/// <summary>
/// The video player; closing it ends the tutorial's last step.
/// </summary>
public class UIVideo : UIBase<UIVideo>
{
    private UIVideoComponent mComponent;

    protected override void InitComponent()
    {
        mComponent = gameObject.GetComponent<UIVideoComponent>();
        mComponent.ButtonClose.SetCallback(OnClose);
    }

    protected override void OnShow()
    {
        Play();
    }

    public void OnClose()
    {
        // Only while step 2 is unset, so a later close neither saves the flag again nor hides a
        // tutorial shown elsewhere.
        if (!GameData.UITutorialFlag[2])
        {
            UITutorial.Get.SetTutorialDone(2);
        }
        Visible = false;
    }

    public void Stop()
    {
        mComponent.SpriteState.spriteName = "Pause";
    }

    public void Play()
    {
        mComponent.SpriteState.spriteName = "Play";
    }
}
