using UnityEngine;

/// <summary>
/// Holds the hint's references.
/// </summary>
public class UIHintComponent : MonoBehaviour {

    public UILabel LabelHint;
}
