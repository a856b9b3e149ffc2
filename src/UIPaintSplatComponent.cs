/*
 * Holds the paint-splat screen's buttons, its splat texture and the GAF clips for QuackJump, Hose,
 * ChirpGoal and the tubes.
 */
using UnityEngine;

public class UIPaintSplatComponent : MonoBehaviour 
{
    //UI项目
    public UIButton ButtonBack;
    public UIButton ButtonRestart;
    public UIButton ButtonSpray;
    public UIButton[] ButtonToothpastes;
    public UITexture TexturePaint;

    public GAF.Core.GAFMovieClip QuackJump;
    public GAF.Core.GAFMovieClip Hose;
    public GAF.Core.GAFMovieClip ChirpGoal;
    public GAF.Core.GAFMovieClip[] Toothpastes;
}
