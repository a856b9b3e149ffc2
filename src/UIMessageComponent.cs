/*
 * Scene references for a message dialog: mask, yes/no buttons, title and message labels.
 */
using UnityEngine;

public class UIMessageComponent : MonoBehaviour {

    public GameObject Mask;
    public UIButton ButtonYes;
    public UIButton ButtonNo;

    public UILabel LabelTitle;
    public UILabel LabelMessage;
}
