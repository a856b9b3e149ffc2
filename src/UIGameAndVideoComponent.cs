/*
 * Inspector references that UIGameAndVideo reads for its buttons, music, panel depth and kid
 * header.
 */
using UnityEngine;

public class UIGameAndVideoComponent : MonoBehaviour
{
	public string BGM;
	public UIPanel Panel;
	public UIButton ButtonParentCenter;
	public UIButton ButtonVideo;
	public UIButton ButtonGame;
	public UIButton ButtonFace;
	public UISprite SpriteFace;
	public GameObject HomeGroup;
	public UISprite SpriteVideo;
	public UILabel LabelName;
}
