/*
 * Holds the payment dialog's references: product toggles and their line transforms, OK and Cancel
 * buttons, price labels, mask, serial input with submit, option grid and background.
 */
using UnityEngine;

public class UIPayComponent : MonoBehaviour {

	//UI元件
    public UIToggle[] ToggleProducts;
    public Transform[] TransformLine;
	public UIButton ButtonOK;
	public UIButton ButtonCancel;
    public UILabel[] LabelPrice;
    public UILabel LabelSingleProductName;

    public GameObject Mask;
    // 賦值序號
    public UIInput InputSerialNumber;
    // 提交核銷
    public UIButton ButtonSubmit;

    public UIGrid GridOptionGroup;
    public UIWidget WidgetBackground;
}
