/*
 * Holds the scene references for the picture-cycle screen: the intro and game panels, navigation
 * and scene buttons, intro animators and clips, and the slot containers. The screen class reads
 * every field during InitComponent and doGame.
 */
using UnityEngine;

public class UIRoundAndRoundComponent : MonoBehaviour {

    public GameObject IntroGroup;

    public GameObject GameGroup;
    
    public UIButton ButtonBack;
    public UIButton ButtonSkip;
    public UIButton ButtonRestart;
    
    public UIButton ButtonBirdIntro;
    public UIButton ButtonDandelionIntro;
    public UIButton ButtonButterflyIntro;
    public UIButton ButtonSunflowerIntro;
    public UIButton ButtonTurtleIntro;
    public UIButton ButtonTreeIntro;
    public UIButton ButtonCherryIntro;

    public Animator AnimatorPeepIntro;

    public GAF.Core.GAFMovieClip MCBirdIntro;

    public Animator AnimatorDandelionIntro;
    public Animator AnimatorDandelionIntro2;
    public GAF.Core.GAFMovieClip MCDandelionIntro;
    public GAF.Core.GAFMovieClip MCDandelionIntro2;

    public GAF.Core.GAFMovieClip MCButterflyIntro;

    public GAF.Core.GAFMovieClip MCSunflowerIntro;

    public GAF.Core.GAFMovieClip MCTurtleIntro;

    public GAF.Core.GAFMovieClip MCTreeIntro;

    public GAF.Core.GAFMovieClip MCCherryIntro;

    /// <summary>
    /// Indexed in parallel with the piece count: the first quality entries are shown and receive
    /// pre-placed pieces, and DragAy supplies the parents for draggable ones.
    /// </summary>
    public UIDragDropContainerRoundAndRound[] DropAy;
    public UIDragDropContainerRoundAndRound[] DragAy;
}
