/*
 * Holds the underwater background, the intro transform and the fish container.
 */
using UnityEngine;

public class UIFishSwish_UnderWater : MonoBehaviour 
{
	public Transform TransformUnderWaterBG;
	public Transform TransformIntro;
	public GameObject FishAll;
}
