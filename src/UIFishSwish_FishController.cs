/*
 * Holds the four GAF movie clips that make up one fish.
 */
using UnityEngine;
using GAF.Core;

public class UIFishSwish_FishController : MonoBehaviour 
{
	public GAFMovieClip GAFMCFishMain;
	public GAFMovieClip GAFMCProfile;
	public GAFMovieClip GAFMCFront;
	public GAFMovieClip GAFMCSurface;
}
