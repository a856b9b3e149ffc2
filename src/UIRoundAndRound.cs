/*
 * Runs a picture-cycle puzzle screen that starts on an intro panel of seven tappable scenes and
 * switches to a game panel once a scene's animation finishes. Each intro handler either starts a
 * named clip sequence and waits for its stop callback, or goes straight to doGame with a topic id.
 * doGame looks up the topic, rotates the drop slot layout by a random offset, places one to three
 * pieces already solved and leaves the rest draggable. A pool of six piece buttons is made once in
 * InitComponent and reused by every round; InitData must run after it, because it triggers the
 * intro.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRoundAndRound : UIBase<UIRoundAndRound> {
	/// <summary>
	/// Tracks which panel is showing, so OnBack knows whether to leave the screen or return to the
	/// intro.
	/// </summary>
	private enum EGameStatus {
		Intro,
		Game
	}
	private const string PATH_SUB_RARBUTTON = "Prefab/UI/Sub/RoundAndRoundButton";
	private UIRoundAndRoundComponent mComponent;
	private GameObject mSubButton;
	private EGameStatus mGameStatus;
	private TRoundAndRoundData mTopic;
	/// <summary>
	/// Keyed by piece count (4 or 6); each list holds the local positions of the drop slots in ring
	/// order.
	/// </summary>
	private Dictionary<int, List<Vector3>> mDropPosition;
	private List<RoundAndRoundButton> mButtonList;
	/// <summary>
	/// Plain parent object under GameGroup that holds pooled buttons before doGame reparents them.
	/// </summary>
	private GameObject mButtonTemp;

	protected override void InitComponent() {
        mComponent = gameObject.GetComponent<UIRoundAndRoundComponent>();
        mComponent.ButtonBack.SetCallback(OnBack);
        mComponent.ButtonSkip.SetCallback(OnSkip);
        mComponent.ButtonRestart.SetCallback(OnRestart);
        mComponent.ButtonBirdIntro.SetCallback(OnBirdIntro);
        mComponent.ButtonDandelionIntro.SetCallback(OnDandelionIntro);
        mComponent.ButtonButterflyIntro.SetCallback(OnButterflyIntro);
        mComponent.ButtonSunflowerIntro.SetCallback(OnSunflowerIntro);
        mComponent.ButtonTurtleIntro.SetCallback(OnTurtleIntro);
        mComponent.ButtonTreeIntro.SetCallback(OnTreeIntro);
        mComponent.ButtonCherryIntro.SetCallback(OnCherryIntro);

        mComponent.MCBirdIntro.on_stop_play += onBirdIntroStop;
        mComponent.MCBirdIntro.setDefaultSequence(true);

        mComponent.MCButterflyIntro.on_stop_play += onButterflyIntroStop;
        mComponent.MCButterflyIntro.setDefaultSequence(true);

        mComponent.MCSunflowerIntro.on_stop_play += onSunflowerIntroStop;
        mComponent.MCSunflowerIntro.setDefaultSequence(true);

        mComponent.MCTurtleIntro.on_stop_play += onTurtleIntroStop;
        mComponent.MCTurtleIntro.setDefaultSequence(true);

        mComponent.MCTreeIntro.on_stop_play += onTreeIntroStop;

        mComponent.MCCherryIntro.on_stop_play += onCherryIntroStop;
        
        mSubButton = Resources.Load(PATH_SUB_RARBUTTON) as GameObject;
        
        mButtonList = new List<RoundAndRoundButton>();
        mButtonTemp = new GameObject();
        mButtonTemp.transform.SetParent(mComponent.GameGroup.transform);

        // Six buttons cover the largest layout in mDropPosition, so a topic with more than six
        // pieces would index past this pool.
        for (int i = 0; i < 6; ++i) {
            GameObject go = Instantiate(mSubButton);
            go.transform.SetParent(mButtonTemp.transform);
            go.transform.localScale = Vector3.one;
            var rarButton = go.GetComponent<RoundAndRoundButton>();
            go.SetActive(false);
            mButtonList.Add(rarButton);
        }
    }
	
	protected override void InitData() {
        mDropPosition = new Dictionary<int, List<Vector3>>();
        List<Vector3> li1 = new List<Vector3>();
        li1.Add(new Vector3(60, 0));
        li1.Add(new Vector3(400, 300));
        li1.Add(new Vector3(740, 0));
        li1.Add(new Vector3(400, -300));
        mDropPosition.Add(4, li1);
        
        List<Vector3> li2 = new List<Vector3>();
        li2.Add(new Vector3(60, 150));
        li2.Add(new Vector3(400, 300));
        li2.Add(new Vector3(740, 150));
        li2.Add(new Vector3(740, -150));
        li2.Add(new Vector3(400, -300));
        li2.Add(new Vector3(60, -150));
        mDropPosition.Add(6, li2);

        mGameStatus = EGameStatus.Intro;
        doIntro();
    }

    private void doIntro() {
        mGameStatus = EGameStatus.Intro;
        mComponent.IntroGroup.SetActive(true); 
        mComponent.GameGroup.SetActive(false);
    }

    /// <summary>
    /// Each stop handler reads the name of the sequence that just ended and only starts the game
    /// when it is the "over" sequence that the matching click handler queued.
    /// </summary>
    private void onBirdIntroStop(GAFInternal.Core.IGAFMovieClip clip) {
        string clipName = clip.sequenceIndexToName(clip.getCurrentSequenceIndex());
        Debug.LogFormat("clipname: {0}", clipName);

        if (clipName == "bird_over") {
            mComponent.MCBirdIntro.stop();
            doGame(1);
        }
    }

    public void OnBirdIntro() {
        // CrossFade with a zero duration switches the state at once rather than blending.
        mComponent.AnimatorPeepIntro.CrossFade("IntroBird", 0);
        mComponent.MCBirdIntro.stop();
        mComponent.MCBirdIntro.setSequence("bird_over", true);
    }

    public void OnDandelionIntro() {
        mComponent.AnimatorPeepIntro.CrossFade("IntroDandelion", 0);
        mComponent.AnimatorDandelionIntro2.CrossFade("Click", 0);
        // Unlike the other scenes, this one starts the game right away instead of waiting for a
        // clip to stop.
        doGame(2);
    }

    private void onButterflyIntroStop(GAFInternal.Core.IGAFMovieClip clip) {
        string clipName = clip.sequenceIndexToName(clip.getCurrentSequenceIndex());
        Debug.LogFormat("clipname: {0}", clipName);

        if (clipName == "butterfly_over") {
            doGame(3);
        }
    }

    public void OnButterflyIntro() {
        mComponent.AnimatorPeepIntro.CrossFade("IntroButterfly", 0);
        mComponent.MCButterflyIntro.stop();
        mComponent.MCButterflyIntro.setSequence("butterfly_over", true);
    }

    private void onSunflowerIntroStop(GAFInternal.Core.IGAFMovieClip clip) {
        string clipName = clip.sequenceIndexToName(clip.getCurrentSequenceIndex());
        Debug.LogFormat("clipname: {0}", clipName);

        if (clipName == "sunflower_over") {
            doGame(4);
        }
    }

    public void OnSunflowerIntro() {
        mComponent.AnimatorPeepIntro.CrossFade("IntroSunflower", 0);
        mComponent.MCSunflowerIntro.stop();
        mComponent.MCSunflowerIntro.setSequence("sunflower_over", true);
    }

    private void onTurtleIntroStop(GAFInternal.Core.IGAFMovieClip clip) {
        string clipName = clip.sequenceIndexToName(clip.getCurrentSequenceIndex());
        Debug.LogFormat("clipname: {0}", clipName);

        if (clipName == "turtle_over") {
            mComponent.MCTurtleIntro.stop();
            doGame(5);
        }
    }

    public void OnTurtleIntro() {
        mComponent.AnimatorPeepIntro.CrossFade("IntroTurtle", 0);
        mComponent.MCTurtleIntro.stop();
        mComponent.MCTurtleIntro.setSequence("turtle_over", true);
    }

    private void onTreeIntroStop(GAFInternal.Core.IGAFMovieClip clip) {
        string clipName = clip.sequenceIndexToName(clip.getCurrentSequenceIndex());
        Debug.LogFormat("clipname: {0}", clipName);

        if (clipName == "tree_over") {
            doGame(6);
        }
    }

    public void OnTreeIntro() {
        mComponent.AnimatorPeepIntro.CrossFade("IntroTree", 0);
        mComponent.MCTreeIntro.setSequence("tree_over", true);
    }

    private void onCherryIntroStop(GAFInternal.Core.IGAFMovieClip clip) {
        string clipName = clip.sequenceIndexToName(clip.getCurrentSequenceIndex());
        Debug.LogFormat("clipname: {0}", clipName);

        if (clipName == "cherry_over_last") {
            doGame(7);
        }
    }

    public void OnCherryIntro() {
        mComponent.AnimatorPeepIntro.CrossFade("IntroCherry", 0);
        mComponent.MCCherryIntro.setSequence("cherry_over_last", true);
    }

    /// <summary>
    /// The panels are switched before the topic lookup; when the id is missing, doIntro switches
    /// them back and nothing else changes.
    /// </summary>
    private void doGame(int id) {
        mGameStatus = EGameStatus.Game;
        mComponent.IntroGroup.SetActive(false);
        mComponent.GameGroup.SetActive(true);

        if (false == GameData.DRoundAndRoundData.ContainsKey(id)) {
            doIntro();
            return;
        }
        mTopic = GameData.DRoundAndRoundData[id];

        // PicQuality must be 4 or 6, the only keys in mDropPosition, and must not exceed DropAy,
        // DragAy or the button pool.
        int quality = mTopic.PicQuality;
        var drop_position = new Vector3[quality];
        // Random start index for rotating the layout; Unity's integer Random.Range excludes the
        // upper bound, so it is 0..quality-1.
        int flag = Random.Range(0, quality);
        // 擺外圈
        int ii = 0;
        // Writes layout entry ii into slot i, wrapping i to 0. For quality 4 and flag 2 this gives
        // slot 2=(60,0), 3=(400,300), 0=(740,0), 1=(400,-300).
        for (int i = flag; ii < quality; ++ii, ++i) {
            if (i >= quality) {
                i = 0;
            }
            drop_position[i] = mDropPosition[quality][ii];
        }
        // 初始化Drop的位置
        for (int i = 0; i < mComponent.DropAy.Length; ++i) {
            if (i < quality) {
                mComponent.DropAy[i].gameObject.SetActive(true);
                mComponent.DropAy[i].transform.localPosition = drop_position[i];
            }
            else {
                mComponent.DropAy[i].gameObject.SetActive(false);
            }
        }

        // 先固定生產1-2塊 最多3
        if (quality == 4) {
            flag = Random.Range(1, 3);
        }
        else {
            flag = Random.Range(1, 4);
        }
        Debug.LogFormat("default icon number : {0}", flag);
        // Returns the piece indices to pre-place; only its first flag entries are checked below.
        var defaultFlag = RandomUtil.MultiRandom(0, quality, flag);

        int jj = 0;
        int kk = 0;
        for (int i = 0; i < quality; ++i) {
            var isDefaultFlag = false;
            // Linear search is enough because defaultFlag holds at most three entries.
            for (int j = 0; j < flag; ++j) {
                if (i == defaultFlag[j]) {
                    isDefaultFlag = true;
                    break;
                }
            }

            Transform parentRectTransform;
            if (isDefaultFlag) {
                // Pre-placed pieces fill DropAy from index 0 upward and cannot be dragged; the
                // rest fill DragAy in order and stay interactive.
                parentRectTransform = mComponent.DropAy[jj++].reparentTarget;
                mButtonList[i].DragDropItem.interactable = false;
            }
            else {
                parentRectTransform = mComponent.DragAy[kk++].reparentTarget.transform;
                mButtonList[i].DragDropItem.interactable = true;
            }
            mButtonList[i].transform.SetParent(parentRectTransform);
            mButtonList[i].transform.localScale = Vector3.one;
            mButtonList[i].gameObject.SetActive(true);

            // Piece i uses the sprite named from the topic name and a four-digit 1-based index, so
            // i = 0 ends in "0001".
            string s = string.Format("cycle{0}{1:0000}", mTopic.Name, (i + 1));
            mButtonList[i].SpriteItem.spriteName = s;
            mButtonList[i].SpriteItem.MakePixelPerfect();
            // The pixel-perfect size is doubled so that each piece is drawn at twice its atlas
            // size.
            mButtonList[i].SpriteItem.SetDimensions((int) mButtonList[i].SpriteItem.localSize.x * 2, (int) mButtonList[i].SpriteItem.localSize.y * 2);
        }
        // Hides pooled buttons left over from an earlier round with more pieces.
        for (int i = quality; i < mButtonList.Count; ++i) {
            mButtonList[i].gameObject.SetActive(false);
        }
    }

	/// <summary>
	/// From the intro this hides the screen, keeps it in UI2D.Get.TempUI and shows the games list;
	/// from the game it only returns to the intro.
	/// </summary>
	public void OnBack() {
		switch (mGameStatus) {
		case EGameStatus.Intro:
			UI2D.Get.TempUI = this;
			Visible = false;
			UIGames.Visible = true;
			break;
		default:
			doIntro();
			break;
		}
	}

	public void OnSkip() {
        Debug.Log("OnSkip");
	}

	public void OnRestart() {
		// Logs event 12 with the current stage id; the board itself is not reset here.
		Statistic.Get.LogEvent(12, GameData.PlayingStageID.ToString());
	}
}
