/*
 * Holds the scene references for the settings popup, such as its panels, buttons and audio and
 * language toggles.
 */
using UnityEngine;

public class UISettingComponent : MonoBehaviour {

    public GameObject Mask;
    public GameObject UIConfig;
    public GameObject UIRestore;
    public GameObject UILanguage;
    public GameObject UIAudio;
    public UIButton ButtonClose;
    public UIButton ButtonRestore;

    /// <summary>
    /// 0: 音樂, 1: 音效, 2: 配音
    /// </summary>
    public UIToggle[] ToggleAudios;

    public UIToggle[] ToggleLanguages;
}
