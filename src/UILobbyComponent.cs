using UnityEngine;

/// <summary>
/// Holds the video lobby's references.
/// </summary>
public class UILobbyComponent : MonoBehaviour {

    public UIButton ButtonHome;
    public UIButton ButtonVideo;
    public UILabel LabelChannel;
}
