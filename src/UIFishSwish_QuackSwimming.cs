/*
 * Drives a sequence of GAF clips that takes Quack from balloon to dive. Init must run first: it
 * registers a trigger on balloon frame 10 that starts the dive clip. SetBalloons sets the balloon
 * frame and how many strings are shown.
 */
using UnityEngine;
using GAF.Core;
using GAF.Objects;
using GAFInternal.Core;

public class UIFishSwish_QuackSwimming : MonoBehaviour 
{
	public GAFMovieClip[] Balloons;
	public GAFObject[] LetGoStrings;
	public GAFMovieClip MCQuackBalloon;
	public GAFMovieClip MCQuackDive;
	public GAFMovieClip MCQuackDrop;

	public void Init()
	{
		MCQuackBalloon.addTrigger(onQuackStartDive, 10u);
	}

	public void InitQuackBalloonSequence()
	{
		MCQuackBalloon.internalFrameNumber = 0;
		MCQuackDive.internalFrameNumber = 0;
		MCQuackDrop.internalFrameNumber = 0;
	}

	public void SetBalloons(int quality)
	{
		int num = quality;
		// Clamps quality into 1..5, so 0 becomes 1 and 8 becomes 5. The result sets both the
		// balloon frame and the number of active strings.
		if (num <= 0) {
			num = 1;
		} else if (num > 5) {
			num = 5;
		}

		for (int i = 0; i < Balloons.Length; i++) {
			Balloons [i].internalFrameNumber = (uint)num;
		}

		for (int i = 0; i < LetGoStrings.Length; i++) {
			if (i < num) {
				LetGoStrings [i].gameObject.SetActive (true);
			} else {
				LetGoStrings [i].gameObject.SetActive (false);
			}
		}
	}

	public void DoQuackBalloon()
	{
		MCQuackBalloon.setSequence("play", true);
	}

	void onQuackStartDive(GAFBaseClip baseClip)
	{
		MCQuackDive.setSequence ("Default", true);
	}

}
