using UnityEngine;

/// <summary>
/// The video lobby of the channel saved as the last scene; the tutorial goes on here with its video button.
/// </summary>
public class UILobby : UIBase<UILobby>
{
    private UILobbyComponent mComponent;

    protected override void InitComponent()
    {
        mComponent = gameObject.GetComponent<UILobbyComponent>();
        mComponent.ButtonHome.SetCallback(OnGameAndVideo);
        mComponent.ButtonVideo.SetCallback(OnVideo);
    }

    protected override void OnShow()
    {
        mComponent.LabelChannel.text = System.Array.Find(GameData.ChannelListData, c => c.ID == GameData.LastScene.StageID).Name;
        if (!GameData.UITutorialFlag[1])
        {
            UITutorial.Get.SetParent(transform);
            UITutorial.Get.SetTutorialPanel(1);
            UITutorial.Get.SetHandPosition(1, mComponent.ButtonVideo.transform.localPosition);
        }
    }

    public void OnGameAndVideo()
    {
        Visible = false;
        UIGameAndVideo.Visible = true;
    }

    public void OnVideo()
    {
        if (TutorialFunction.Get.IsTutorial)
        {
            UITutorial.Get.SetTutorialDone(1);
        }
        UIVideo.Visible = true;
    }
}
