using UnityEngine;

/// <summary>
/// Holds the shop's references.
/// </summary>
public class UIShopComponent : MonoBehaviour {

    public UIButton ButtonClose;
}
