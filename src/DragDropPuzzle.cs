/*
 * Drives one puzzle piece as it is dragged between a vertical scroll-view tray and the puzzle
 * area. Most of the work is handed to the UIPuzzle singleton: prompts, last-piece and group
 * checks, group movement and position checking. On drag start the piece returns to full size and
 * the checks run with true. While the piece is in the area, each move delta is also applied to its
 * group. On release, the DragDropScale on the drop surface, or on the container of a piece it
 * landed on, sets the piece's scale, its drag restriction and its area flag. The checks then run
 * again with false and the prompt is hidden.
 */
using UnityEngine;

public class DragDropPuzzle : UIDragDropItem {

    // 當前下標
    public int PosX;
    public int PosY;
    // 正確的位置
    public Vector3 RightPos;
    // 吸附力量
    public float DockValue;
    // 這個物體是否在拼圖區
    public bool IsInPuzzleArea;
    // 是否最後一個碎片
    public bool IsTheLast;

    public int GroupNo = 0;

    protected override void OnDragStart() {

        // Rebinds mTouch to the touch that started this drag before the base class uses it.
        if (mTouch != UICamera.currentTouch)
            mTouch = UICamera.currentTouch;
        base.OnDragStart();
    }
    protected override void OnDragDropStart() {
        
        // A piece in the tray carries its tray's DropScale, so starting a drag restores it to size
        // 1.
        if (mTrans.localScale.x != 1) {
            mTrans.localScale = Vector3.one;
        }
        UIPuzzle.Get.OnShowPrompt(this);
        base.OnDragDropStart();
        UIPuzzle.Get.OnCheckTheLastPuzzle(this, true);
        UIPuzzle.Get.OnCheckGroupPuzzleDrag(this, true);
    }
    protected override void OnDragDropMove(Vector2 delta) {

        base.OnDragDropMove(delta);
        // Only pieces already in the puzzle area pull their group along; tray pieces move alone.
        if (!IsInPuzzleArea) {
            return;
        }

        UIPuzzle.Get.OnMovePuzzleGroup(delta, this);
    }
    protected override void OnDragDropRelease(GameObject surface) {

        base.OnDragDropRelease(surface);
        {
            DragDropScale ddsParent = surface != null ? surface.GetComponent<DragDropScale>() : null;

            // When the piece is dropped onto another piece, the scale settings come from that
            // piece's container: the scroll view's parent if the piece is in the tray, otherwise
            // its mParent.
            if (surface != null && surface.name.Contains("PuzzleCell")) {

                DragDropPuzzle itemParent = surface.GetComponent<DragDropPuzzle>();
                if (itemParent != null) {
                    if (!itemParent.IsInPuzzleArea) {
                        //在非有物品的轉盤上要判斷外框是否可拖至拼圖區
                        ddsParent = itemParent.mDragScrollView.scrollView.transform.parent.gameObject.GetComponent<DragDropScale>();
                    }
                    else {
                        ddsParent = itemParent.mParent.GetComponent<DragDropScale>();
                    }

                }
            }
            
            // 如果在拼圖區
            if (ddsParent != null) {
                // The two-argument Vector3 constructor sets z to 0.
                mTrans.localScale = new Vector3(ddsParent.DropScale, ddsParent.DropScale);
                if (ddsParent.IsPuzzleArea) {

                    // Pieces in the area move freely, while tray pieces are restricted to vertical
                    // dragging.
                    restriction = Restriction.None;
                    IsInPuzzleArea = true;
                    UIPuzzle.Get.AddInPuzzle(this, true);
                    UIPuzzle.Get.CheckCorrectPos(this);
                    UIPuzzle.Get.RepositionScrollView();
                }
                else {

                    AudioMgr.Get.PlaySound("click", "NightLight/");
                    restriction = Restriction.Vertical;
                    IsInPuzzleArea = false;
                    UIPuzzle.Get.AddInPuzzle(this, false);
                }
            }
            else {

                // 如果離開拼圖區
                AudioMgr.Get.PlaySound("click", "NightLight/");
                // When dropped on no zone, a piece that was in the area stays there at scale 1,
                // and a tray piece goes back to the tray at UIPuzzle.DDS's scale.
                if (IsInPuzzleArea) {

                    mTrans.localScale = Vector3.one;
                }
                else {

                    mTrans.localScale = new Vector3(UIPuzzle.Get.DDS.DropScale, UIPuzzle.Get.DDS.DropScale);
                    UIPuzzle.Get.RepositionScrollView();
                    restriction = Restriction.Vertical;
                    IsInPuzzleArea = false;
                    UIPuzzle.Get.AddInPuzzle(this, false);
                }
            }

            if (IsInPuzzleArea) {
                UIPuzzle.Get.OnCheckGroupPuzzleDrag(this, false);
                UIPuzzle.Get.CheckCorrectPos(this);
            }

            UIPuzzle.Get.OnCheckTheLastPuzzle(this, false);
            UIPuzzle.Get.OnHidePrompt();
        }
    }
}
