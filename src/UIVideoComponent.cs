using UnityEngine;

/// <summary>
/// Holds the video player's references.
/// </summary>
public class UIVideoComponent : MonoBehaviour {

    public UIButton ButtonClose;
    public UISprite SpriteState;
}
