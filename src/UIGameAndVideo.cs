/*
 * Runs the home screen with video channels, games and the parent center. InitComponent wires the
 * buttons and builds one channel entry per ChannelListData item; InitText later names those
 * entries by matching index. OnShow hooks kid changes, which OnHide clears, and refreshes the
 * header. If the tutorial is unfinished, OnShow also starts it. Picking a channel saves it as the
 * last scene, shows the lobby and then hides this screen.
 */
using SG;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;

public class UIGameAndVideo : UIBase<UIGameAndVideo> 
{
	private UIGameAndVideoComponent mComponent;
	private int mTutorialCount;

	protected override void InitComponent()
	{
		// DestroyWhenHide starts false here; SetDestroyWhenHide is the only other place shown that
		// changes it.
		DestroyWhenHide = false;
		mComponent = gameObject.GetComponent<UIGameAndVideoComponent>();

		mComponent.ButtonVideo.SetCallback(OnVideo);
		mComponent.ButtonGame.SetCallback(OnGame);
		mComponent.ButtonParentCenter.SetCallback(OnParentCenter);

		for (int i = 0; i < GameData.ChannelListData.Length; ++i) {
			// Each iteration copies the ID into its own local, so every button's lambda gets its
			// own channel rather than a shared loop variable.
			int listNo = GameData.ChannelListData[i].ID;
			GameObject go = Instantiate(Resources.Load(mPathSubVideoChannel) as GameObject);
			go.name = "VideoChannel" + listNo;
			go.transform.SetParent(mComponent.HomeGroup.transform);
			VideoChannelComponent channel = go.GetComponent<VideoChannelComponent>();
			// Labels are added in ChannelListData order, and InitText relies on that order to pair
			// each label with its name by index.
			seasonNameList.Add(channel.LabelChannelName);
			channel.ButtonChannel.SetCallback(() => {
				if (!TutorialFunction.Get.IsTutorial)
					StartCoroutine(WaitToggleChange(listNo));
			});
		}

		RefreshUI();
	}

	private string mPathSubVideoChannel = "Prefab/UI/Sub/VideoChannel";
	private List<UILabel> seasonNameList = new List<UILabel>();
	protected override void InitText() 
	{
		for (int i = 0; i < seasonNameList.Count; ++i) {
			seasonNameList[i].text = GameData.ChannelListData[i].Name;
		}

	}

	protected override void OnHide() 
	{
		SGNetwork.OnKidChange = null;
	}

	protected override void OnShow()
	{
		// OnHide resets this to null, so kid changes refresh the header only while the screen is
		// shown.
		SGNetwork.OnKidChange = refreshKid;

		if (UILoading.Visible)
			UILoading.Visible = false;

		InitDefaultText(gameObject);

		AudioMgr.Get.PlayMusic(mComponent.BGM);
		UIMenu.Get.SetParnet(transform, mComponent.Panel.depth, true);

		RefreshUI();

		// 檢查 Tutorial 須放在最後
		if (isShowTutorial()) { 
			UITutorial.Get.SetParent(transform);
			UITutorial.Get.SetTutorialPanel(0);
			// Sets the video sprite one above the tutorial background so it is drawn over it.
			mComponent.SpriteVideo.depth = UITutorial.Get.BGDepth + 1;
			UITutorial.Get.SetHandPosition(0, mComponent.ButtonVideo.transform.localPosition);
			Vector3 position = mComponent.ButtonVideo.transform.localPosition;
			position.x -= 60;
			position.y -= 353;
			UITutorial.Get.SetHintPosition(0, position);

			onTutorialVoice();
		} else {
			mComponent.SpriteVideo.depth = 2;
		}
	}

	private void onTutorialVoice() 
	{
		// The count runs from 0 to 4, so at most tutorial1 through tutorial5 play. Each clip
		// schedules the next one after its returned length. OnVideo sets the count to 5 to stop
		// the chain.
		if (mTutorialCount < 0 || mTutorialCount > 4) return;
		string name = string.Format("tutorial{0}", mTutorialCount+1);
		float length = AudioMgr.Get.PlayVoice(name, "Tutorial/");
		mTutorialCount++;
		Invoke("onTutorialVoice", length);
	}

	private bool isShowTutorial() 
	{
		// 在 tv 模式不需要。
		if (Platform.IsAndroidTV) {
			UITutorial.Get.SetTutorialSkip ();
			UITutorial.Visible = false;
		}

		// The tutorial shows unless a third flag exists and is true; with fewer than three flags
		// it always shows.
		if (GameData.UITutorialFlag.Count >= 3 && GameData.UITutorialFlag [2])
			return false;
		return true;
	}

	private IEnumerator WaitToggleChange(int listNo)
	{
		yield return new WaitForSeconds(0.05f);

		// The last scene is rewritten and saved only if it was not already this video channel.
		if (!GameData.LastScene.IsVideo || GameData.LastScene.StageID != listNo) {
			GameData.LastScene = new TLastScene (true) {
				StageID = listNo,
				IsVideo = true
			};
			GameData.SaveLastScene ();
		}

		if (!UI2D.Get.IsEqualTempUI<UILobby>()) {
			UI2D.Get.ReleaseTempUI ();
		}
		UILobby.Visible = true;

		yield return new WaitForSeconds(0.2f);
		UIGameAndVideo.Visible = false; // 第三個 Panel 必須單獨存在。
	}

	public void RefreshUI()
	{
		if (!string.IsNullOrEmpty(SGSDKData.KidName)) {
			mComponent.LabelName.text = SGSDKData.KidName;
		}

		if (!string.IsNullOrEmpty(SGSDKData.KidFace)) {
			// For example, KidFace "3" gives sprite Kid_03; an empty face falls back to Kid_00.
			string spriteName = "Kid_0" + SGSDKData.KidFace;
			mComponent.SpriteFace.spriteName = spriteName;
			mComponent.ButtonFace.normalSprite = spriteName;
			mComponent.ButtonFace.hoverSprite = spriteName;
			mComponent.ButtonFace.pressedSprite = spriteName;
		} else {
			mComponent.SpriteFace.spriteName = "Kid_00";
			mComponent.ButtonFace.normalSprite = "Kid_00";
			mComponent.ButtonFace.hoverSprite = "Kid_00";
			mComponent.ButtonFace.pressedSprite = "Kid_00";
		}
	}

	private void refreshKid(string kidName, string kidFace)
	{
		RefreshUI();
	}

	public void OnVideo()
	{
		if (TutorialFunction.Get.IsTutorial) {
			mTutorialCount = 5;
			AudioMgr.Get.StopVoice();
			if (IsInvoking("onTutorialVoice")) {
				CancelInvoke("onTutorialVoice");
			}

			UITutorial.Get.SetTutorialDone(0);
		}

		// The video button always opens the first channel in ChannelListData.
		int listNo = GameData.ChannelListData[0].ID;
		StartCoroutine(WaitToggleChange(listNo));
	}

	public void OnGame()
	{
		if (TutorialFunction.Get.IsTutorial) {
			Debug.Log("please tap the video button.");
			return;
		}

		UIGameAndVideo.Visible = false;
		UILobby.Visible = false;
		UIGames.Visible = true;
	}

	public void OnParentCenter()
	{		
		SGNetwork.OnKidChange = refreshKid;
		SGNetwork.Get.IsChinaVersion = SGSDKData.IsChinaVersion;
		// CN and TW map to their SG languages; any other setting falls back to EN.
		SGTextConst.Language = GameData.Setting.Language == ELanguage.CN ? ESGLanguage.CN :
			(GameData.Setting.Language == ELanguage.TW ? ESGLanguage.TW : ESGLanguage.EN);

		SG.UIParentalLock.Visible = true;
	}

	public void SetDestroyWhenHide(bool flag) 
	{
		DestroyWhenHide = flag;
	}
}
