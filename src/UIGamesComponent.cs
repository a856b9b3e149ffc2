/*
 * Inspector-assigned references for the games screen: music name, panel, buttons, both scroll
 * views, tab grid and tab bar.
 */
using UnityEngine;

public class UIGamesComponent : MonoBehaviour
{
    public string BGM;

    public UIPanel Panel;
    public UIButton ButtonHome;

    public UIButton ButtonScale;

    public UIButton[] ButtonGames;

    public UIDragScrollView DragScrollView;

    public UIScrollView ScrollViewBig;
    public UIScrollView ScrollViewSmall;

    public UIGrid GridTab;
    public GameObject UITab;
}
