/*
 * Holds the fish swish screen's inspector references: music names, navigation and answer buttons,
 * groups and GAF clips.
 */
using UnityEngine;
using GAF.Core;

public class UIFishSwishComponent : MonoBehaviour 
{
	public string BGM1;
	public string BGM2;
	public UIButton ButtonBack;
	public UIButton ButtonRestart;
	public UIButton ButtonSkip;
	public UIButton[] ButtonAnswers;
	public GameObject AnswerGroup;
	public GameObject Ground;
	public GAFMovieClip GAFMCQuackWalking;
	public GAFMovieClip GAFMCPeep_Chirp;
	public GameObject FishJumpGroup; 
}
