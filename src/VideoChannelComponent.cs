/*
 * Holds the button and name label of one video channel entry.
 */
using UnityEngine;

public class VideoChannelComponent : MonoBehaviour
{
	public UIButton ButtonChannel;
	public UILabel LabelChannelName;
}
