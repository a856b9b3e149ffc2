/*
 * Runs a colour-mixing game with three tubes. Two intro voices chain through coroutines, timed by
 * the clip lengths that PlayVoice returns; then a random goal is shown and input is unlocked.
 * Pressing a tube plays a QuackJump animation from the current position to that tube. After the
 * jump's duration, the tube's squirt count rises by one, to at most 2. The splat then appears in a
 * colour computed from all three counts and is compared with the goal. Restart jumps back to the
 * start, resets the tubes and counts, hides the paint and later shows a new goal.
 */
using UnityEngine;
using System.Collections;

public class UIPaintSplat : UIBase<UIPaintSplat> {

    //===================================================================================

    private UIPaintSplatComponent mComponent;
    /// <summary>
    /// Position of QuackJump: 0 is the start, and 1 to 3 mean above tube 0 to 2. It is the "from"
    /// side of every jump lookup.
    /// </summary>
    private int mIndex;
    /// <summary>
    /// Flips between 0 and 1 on each splat, so the two loaded shapes alternate.
    /// </summary>
    private int mTexturePaintIndex;
    private bool mIntroEnd;
    private int mGoal;
    /// <summary>
    /// Squirts per tube, each from 0 to 2. getPaintColor treats index 0, 1 and 2 as blue, yellow
    /// and red.
    /// </summary>
    private int[] mPaintCount = new int[] { 0, 0, 0 };
    private Texture2D[] mTexturePaint = new Texture2D[2];

    //===================================================================================

    protected override void InitComponent() {

        mComponent = gameObject.GetComponent<UIPaintSplatComponent>();
        mComponent.ButtonBack.SetCallback(OnBack);
        mComponent.ButtonRestart.SetCallback(OnRestart);
        // The spray button shares the restart handler.
        mComponent.ButtonSpray.SetCallback(OnRestart);
        for (int i = 0; i < mComponent.ButtonToothpastes.Length; i++) {
            // Each tube button passes its own index i to OnPressToothpaste.
            mComponent.ButtonToothpastes[i].SetCallback(this, "OnPressToothpaste", i);
        }

        for (int i = 0; i < mTexturePaint.Length; i++) {
            // Loads splat-shape1 and splat-shape2; the count matches the array length of 2.
            mTexturePaint[i] = Resources.Load("Sprite/UIPaintSplat/splat-shape" + (i + 1)) as Texture2D;
        }
        mComponent.TexturePaint.gameObject.SetActive(false);
        mComponent.ButtonRestart.gameObject.SetActive(false);
    }
    protected override void InitData() {

        StopVoicWhenHide = true;
        AudioMgr.Get.PlayMusic("PaintSplat");
        float time = AudioMgr.Get.PlayVoice("hiquack", "PaintSplat/");
        StartCoroutine(waitVoiceTap(time));
    }
    private IEnumerator waitVoiceTap(float sec) {

        yield return new WaitForSeconds(sec);
        float time = AudioMgr.Get.PlayVoice("clicktube", "PaintSplat/");
        // The goal appears once the second voice has played.
        StartCoroutine(waitGoalAnimation(time));
    }
    private IEnumerator waitGoalAnimation(float sec) {

        yield return new WaitForSeconds(sec);
        mIntroEnd = true;
        // Random.Range with int arguments excludes the upper bound, so mGoal is a valid index into
        // PaintSplatGoal.
        mGoal = Random.Range(0, GameData.PaintSplatGoal.Length);
        AudioMgr.Get.PlayVoice("canyoumatch", "PaintSplat/");
        mComponent.ChirpGoal.gameObject.SetActive(true);
        mComponent.ChirpGoal.setSequence(GameData.PaintSplatGoal[mGoal].Sequence, true);
    }
    public void OnBack() {

        UI2D.Get.TempUI = this;
        Visible = false;
        UIGames.Visible = true;
    }
    public void OnRestart() {

        // Restart is ignored at the start position and while a jump is playing.
        if (mIndex > 0 && !mComponent.QuackJump.isPlaying()) {

            Statistic.Get.LogEvent(12, GameData.PlayingStageID.ToString());
            mComponent.ButtonRestart.gameObject.SetActive(false);
            mComponent.ChirpGoal.gameObject.SetActive(false);
            mComponent.Hose.setSequence("enab", true);
            // t = 0 selects the jump back to the start. For example, mIndex 2 gives "y to x" and
            // 12/12 = 1 second before the tubes reset.
            string ani = getQuackJumpAni(mIndex, 0);
            mComponent.QuackJump.setSequence(ani, true);
            float sec = getQuackJumpSec(mIndex, 0);
            StartCoroutine(waitResetToothpaste(sec));
            // Hiding the paint and showing the goal again use fixed delays, whatever the return
            // jump's length.
            sec = 1.1666666f;
            StartCoroutine(waitHidePaint(sec));
            sec = 8.666667f;
            StartCoroutine(waitGoalAnimation(sec));
            // The position and counts reset at once, while the coroutines above finish later.
            mIndex = 0;
            for (int i = 0; i < mPaintCount.Length; i++) {
                mPaintCount[i] = 0;
            }
        }
    }
    private IEnumerator waitHidePaint(float sec) {

        yield return new WaitForSeconds(sec);
        mComponent.TexturePaint.gameObject.SetActive(false);
    }
    private IEnumerator waitResetToothpaste(float sec) {

        yield return new WaitForSeconds(sec);
        for (int i = 0; i < mComponent.Toothpastes.Length; i++) {
            mComponent.Toothpastes[i].setSequence("Default", true);
            // Holds each tube on its first frame instead of looping the default sequence.
            mComponent.Toothpastes[i].gotoAndStop(1);
        }
    }
    /// <summary>
    /// s is the current position and t the target tube plus one; t = 0 means return to start. Any s
    /// outside 0 to 3 yields "Default". For s = 0, t = 0 falls into the "x to r" branch, but
    /// OnRestart never asks for it because it needs mIndex &gt; 0.
    /// </summary>
    private string getQuackJumpAni(int s, int t) {

        string ani = "Default";
        switch (s) {
            case 0:
                if (t == 1) {
                    ani = "x to b";
                }
                else if (t == 2) {
                    ani = "x to y";
                }
                else {
                    ani = "x to r";
                }
                break;
            case 1:
                if (t == 1) {
                    ani = "b to b";
                }
                else if (t == 2) {
                    ani = "b to y";
                }
                else if (t == 3) {
                    ani = "b to r";
                }
                else {
                    ani = "b to x";
                }
                break;
            case 2:
                if (t == 1) {
                    ani = "y to b";
                }
                else if (t == 2) {
                    ani = "y to y";
                }
                else if (t == 3) {
                    ani = "y to r";
                }
                else {
                    ani = "y to x";
                }
                break;
            case 3:
                if (t == 1) {
                    ani = "r to b";
                }
                else if (t == 2) {
                    ani = "r to y";
                }
                else if (t == 3) {
                    ani = "r to r";
                }
                else {
                    ani = "r to x";
                }
                break;
        }

        return ani;
    }
    /// <summary>
    /// Uses the same s and t table as getQuackJumpAni and returns the count divided by 12. For
    /// example, s = 1 and t = 3 gives 14/12 ≈ 1.17 s, and an unknown s gives 1/12 s.
    /// </summary>
    private float getQuackJumpSec(int s, int t) {

        float sec = 1f;
        switch (s) {
            case 0:
                if (t == 1) {
                    sec = 12f;
                }
                else if (t == 2) {
                    sec = 12f;
                }
                else {
                    sec = 14f;
                }
                break;
            case 1:
                if (t == 1) {
                    sec = 5f;
                }
                else if (t == 2) {
                    sec = 12f;
                }
                else if (t == 3) {
                    sec = 14f;
                }
                else {
                    sec = 10f;
                }
                break;
            case 2:
                if (t == 1) {
                    sec = 12f;
                }
                else if (t == 2) {
                    sec = 5f;
                }
                else if (t == 3) {
                    sec = 12f;
                }
                else {
                    sec = 12f;
                }
                break;
            case 3:
                if (t == 1) {
                    sec = 14f;
                }
                else if (t == 2) {
                    sec = 12f;
                }
                else if (t == 3) {
                    sec = 5f;
                }
                else {
                    sec = 12f;
                }
                break;
        }

        return (1f / 12f) * sec;
    }
    public void OnPressToothpaste(int index) {

        // Presses are dropped before the goal has been shown and while any of the three clips is
        // playing, so a jump never overlaps another.
        if (!mIntroEnd) return;
        if (mComponent.QuackJump.isPlaying()) return;
        if (mComponent.Hose.isPlaying()) return;
        if (mComponent.ChirpGoal.isPlaying()) return;

        // Tubes are numbered from 1 here because position 0 is the start.
        string ani = getQuackJumpAni(mIndex, index + 1);
        mComponent.QuackJump.setSequence(ani, true);
        float sec = getQuackJumpSec(mIndex, index + 1);
        StartCoroutine(PressToothpaste(index, sec));
        // The position updates immediately, before the squirt coroutine runs.
        mIndex = index + 1;
    }
    private IEnumerator PressToothpaste(int index, float sec) {

        yield return new WaitForSeconds(sec);
        // A tube squirts at most twice; a third press only plays the empty voice and leaves the
        // counts and splat unchanged.
        if (mPaintCount[index] >= 2) {
            AudioMgr.Get.PlayVoice("tubeempty", "PaintSplat/");
        }
        else {
            mPaintCount[index]++;
            if (mPaintCount[index] == 1) {
                mComponent.Toothpastes[index].setSequence("squirt1", true);
            }
            else {
                mComponent.Toothpastes[index].setSequence("squirt2", true);
            }
            // The splat appears 0.2 s after the squirt sequence starts.
            StartCoroutine(waitPaint(0.2f));
        }
    }
    private IEnumerator waitPaint(float sec) {

        yield return new WaitForSeconds(sec);
        if (mTexturePaintIndex == 0) mTexturePaintIndex = 1;
        else mTexturePaintIndex = 0;
        mComponent.ButtonRestart.gameObject.SetActive(true);
        mComponent.TexturePaint.gameObject.SetActive(true);
        mComponent.TexturePaint.mainTexture = mTexturePaint[mTexturePaintIndex];
        // Returns -1 when the counts match no goal, so the check below only passes for the chosen
        // goal.
        int goalIndex = getGoalIndex();
        mComponent.TexturePaint.color = getPaintColor(goalIndex);
        if (goalIndex == mGoal) {
            AudioMgr.Get.PlayVoice("youmatched", "PaintSplat/");
        }
        else {
            // The int overload excludes 5, so this plays woo1 to woo4.
            AudioMgr.Get.PlaySound("woo" + Random.Range(1, 5), "PaintSplat/");
        }
    }
    /// <summary>
    /// Each goal accepts two count triples, Goal1 and Goal2. The first goal in table order that
    /// matches either one wins.
    /// </summary>
    private int getGoalIndex() {

        for (int i = 0; i < GameData.PaintSplatGoal.Length; i++) {
            if (GameData.PaintSplatGoal[i].Goal1[0] == mPaintCount[0] &&
                GameData.PaintSplatGoal[i].Goal1[1] == mPaintCount[1] &&
                GameData.PaintSplatGoal[i].Goal1[2] == mPaintCount[2])
                return i;
            if (GameData.PaintSplatGoal[i].Goal2[0] == mPaintCount[0] &&
                GameData.PaintSplatGoal[i].Goal2[1] == mPaintCount[1] &&
                GameData.PaintSplatGoal[i].Goal2[2] == mPaintCount[2])
                return i;
        }

        return -1;
    }
    private Color getPaintColor(int index) {

        // Checked in order: a single colour alone, then six fixed mixes, then the matching goal's
        // RGB, else black. For example, counts (2,1,1) return Color32(10,10,70).
        if (mPaintCount[0] > 0 && mPaintCount[1] == 0 && mPaintCount[2] == 0) {
            return Color.blue;
        }
        if (mPaintCount[0] == 0 && mPaintCount[1] > 0 && mPaintCount[2] == 0) {
            return Color.yellow;
        }
        if (mPaintCount[0] == 0 && mPaintCount[1] == 0 && mPaintCount[2] > 0) {
            return Color.red;
        }
        if (mPaintCount[0] == 2 && mPaintCount[1] == 1 && mPaintCount[2] == 1) {
            return new Color32(10, 10, 70, 255);
        }
        if (mPaintCount[0] == 2 && mPaintCount[1] == 2 && mPaintCount[2] == 1) {
            return new Color32(25, 50, 0, 255);
        }
        if (mPaintCount[0] == 2 && mPaintCount[1] == 1 && mPaintCount[2] == 2) {
            return new Color32(60, 10, 60, 255);
        }
        if (mPaintCount[0] == 1 && mPaintCount[1] == 2 && mPaintCount[2] == 1) {
            return new Color32(60, 60, 10, 255);
        }
        if (mPaintCount[0] == 1 && mPaintCount[1] == 2 && mPaintCount[2] == 2) {
            return new Color32(80, 40, 5, 255);
        }
        if (mPaintCount[0] == 1 && mPaintCount[1] == 1 && mPaintCount[2] == 2) {
            return new Color32(70, 10, 10, 255);
        }
        // Remaining combinations take their colour from the goal table entry they match.
        int id = getGoalIndex();
        if (id >= 0) {
            return new Color32(GameData.PaintSplatGoal[id].Color[0], GameData.PaintSplatGoal[id].Color[1], GameData.PaintSplatGoal[id].Color[2], 255);
        }
        return Color.black;
    }
}
