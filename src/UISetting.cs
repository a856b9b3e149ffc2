/*
 * Drives a settings popup that edits the mute switches and the display language. InitComponent
 * opens the popup and wires the callbacks, and InitData then sets the toggles from saved settings.
 * A language change saves the choice and redraws the text on the menu and on every screen that is
 * visible.
 */
using UnityEngine;

public class UISetting : UIBase<UISetting> {
	private UISettingComponent mComponent;
	private Popup mPopup;
	
	protected override void InitComponent() {
        mComponent = gameObject.GetComponent<UISettingComponent>();
        mPopup = gameObject.GetComponent<Popup>();
        mPopup.Open();

        mComponent.ButtonClose.SetCallback(OnClose);
        mComponent.ButtonRestore.SetCallback(OnRestore);

        mComponent.ToggleAudios[0].SetCallback(OnMusic);
        mComponent.ToggleAudios[1].SetCallback(OnSound);
        mComponent.ToggleAudios[2].SetCallback(OnVoice);

        for (int i = 0; i < mComponent.ToggleLanguages.Length; i++) {
            mComponent.ToggleLanguages[i].SetCallback(OnLanguage);
        }
        // This build hides the language panel and shifts the audio panel to fill its space.
        if (GameData.IsChinaVersion) {
            mComponent.UILanguage.SetActive(false);
            mComponent.UIAudio.transform.localPosition = new Vector3(-135, 0, 0);
        }
        mComponent.UIConfig.transform.localPosition = Vector3.zero;
        mComponent.UIRestore.SetActive(false);
	}

	protected override void InitData() {
        mComponent.ToggleAudios[0].Set(GameData.Setting.MuteMusic, false);
        mComponent.ToggleAudios[1].Set(GameData.Setting.MuteSound, false);
        mComponent.ToggleAudios[2].Set(GameData.Setting.MuteVoice, false);
        // The language enum's hash code is used as the toggle index, which matches the
        // (ELanguage)i cast in OnLanguage.
        mComponent.ToggleLanguages[GameData.Setting.Language.GetHashCode()].Set(true, false);
	}

    protected override void OnShow() {
        // The mask appears 0.2 seconds after the popup shows; OnClose hides it again.
        Invoke("showMask", 0.2f);
    }

    private void showMask() {
        mComponent.Mask.SetActive(true);
    }

	public void OnClose() {
        mComponent.Mask.SetActive(false);
        mPopup.Close();
	}

	public void OnRestore() {
	}

	public void OnMusic() {
		// The toggle's checked state is passed as the mute flag, so a checked toggle mutes that
		// channel.
		AudioMgr.Get.Mute(EAudioType.Music, mComponent.ToggleAudios[0].value);
	}

	public void OnSound() {
		AudioMgr.Get.Mute(EAudioType.Sound, mComponent.ToggleAudios[1].value);
	}

	public void OnVoice() {
		AudioMgr.Get.Mute(EAudioType.Voice, mComponent.ToggleAudios[2].value);
	}

	public void OnLanguage() {
        if (GameData.IsChinaVersion) {
            return;
        }
        // The first checked toggle decides the language. Voice clips are cleared afterwards so
        // that no line in the old language keeps playing.
        for (int i = 0; i < mComponent.ToggleLanguages.Length; i++) {
            if (mComponent.ToggleLanguages[i].value) {
                GameData.Setting.Language = (ELanguage) i;
                PlayerPrefs.SetInt(ESave.Language.ToString(), i);

                SGU.RunExtMethod("changeLanguage", GameData.Setting.LanguageValue);
                InitDefaultText(gameObject);
                UIMenu.Get.InitDefaultText(UIMenu.Get.gameObject);
                if (UILobby.Visible) {
                    UILobby.Get.InitDefaultText(UILobby.Get.gameObject);
                }
                if (UIGames.Visible) {
                    UIGames.Get.InitDefaultText(UIGames.Get.gameObject);
                }
                if (UITutorial.Visible) {
                    UITutorial.Get.InitDefaultText(UITutorial.Get.gameObject);
                }
                if (UIGameAndVideo.Visible) {
                    UIGameAndVideo.Get.InitDefaultText(UIGameAndVideo.Get.gameObject);
                    UIGameAndVideo.Get.RefreshUI();
                }
                AudioMgr.Get.ClearVoice();
                break;
            }
        }
	}
}
