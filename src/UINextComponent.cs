/*
 * Scene references for the Next dialog: mask, star objects, Close and Next buttons.
 */
using UnityEngine;

public class UINextComponent : MonoBehaviour {
    public GameObject   Mask;

    public GameObject[] UIStars;

    public UIButton     ButtonClose;
    public UIButton     ButtonNext;
}
