/*
 * Inspector links to one tab's name label and its toggle.
 */
using UnityEngine;

public class SeasonTab : MonoBehaviour
{
    public UILabel LabelName;
    public UIToggle ToggleTab;
}
