/*
 * Holds one scene's background, its object sprites and a settable Offsets value.
 */
using UnityEngine;

public class UINightLightScene : MonoBehaviour {

    //UI元件
    public SpriteRenderer BG;
    public SpriteRenderer[] SceneObjects;

    //資料變數
    public Vector3 Offsets { get; set; }
}
