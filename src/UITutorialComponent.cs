using UnityEngine;

/// <summary>
/// Holds the tutorial's references: one panel a step, with its hand and hint at the same index.
/// </summary>
public class UITutorialComponent : MonoBehaviour {

    public GameObject[] Panels;
    public Transform[] Hands;
    public Transform[] Hints;
}
