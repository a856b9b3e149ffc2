/*
 * Play builds a new set of pieces, each with a target spot on a 600-unit board, and parks them in
 * the scrolling tray. The public callbacks take a piece's drag events: moves between tray and
 * board, snapping, and carrying its group along. Group numbers come from mGroupCount, with 0
 * meaning no group.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The jigsaw: pieces go from the tray to the board, where DragDropPuzzle reports their drags.
/// </summary>
public class UIPuzzle : UIGameBase<UIPuzzle>
{
    public enum EPuzzleLevel
    {
        Easy,
        Normal,
        Hard
    }

    private const float BOARD_SIZE = 600f;

    /// <summary>
    /// The tray.
    /// </summary>
    public DragDropScale DDS;
    private UIPuzzleComponent mComponent;

    private EPuzzleLevel mLevel;
    private int mGroupCount;
    private List<DragDropPuzzle> mPieces = new List<DragDropPuzzle>();
    private List<DragDropPuzzle> mInPuzzle = new List<DragDropPuzzle>();
    /// <summary>
    /// The rest of the dragged piece's group.
    /// </summary>
    private List<DragDropPuzzle> mGroup = new List<DragDropPuzzle>();

    protected override void InitComponent()
    {
        base.InitComponent();
        mComponent = gameObject.GetComponent<UIPuzzleComponent>();
    }

    /// <summary>
    /// Cuts the picture into 2, 3 or 4 pieces a side by level and shuffles them into the tray.
    /// </summary>
    public void Play(EPuzzleLevel level)
    {
        mLevel = level;
        Visible = true;
        foreach (DragDropPuzzle piece in mPieces)
        {
            Destroy(piece.gameObject);
        }
        mPieces.Clear();
        mInPuzzle.Clear();
        // Easy, Normal and Hard are 0, 1 and 2, giving 2, 3 or 4 cells a side; Normal cells are
        // 200 wide.
        int side = (int)level + 2;
        float size = BOARD_SIZE / side;
        foreach (int k in RandomUtil.MultiRandom(0, side * side, side * side))
        {
            DragDropPuzzle piece = Instantiate(mComponent.Piece).GetComponent<DragDropPuzzle>();
            piece.name = "PuzzleCell" + k;
            piece.PosX = k % side;
            piece.PosY = k / side;
            // Centred on the board with y up: on Normal, k = 5 is column 2, row 1, which lands at
            // (200, 0).
            piece.RightPos = new Vector3((piece.PosX - (side - 1) / 2f) * size, ((side - 1) / 2f - piece.PosY) * size);
            // A third of a cell, about 66.7 on Normal.
            piece.DockValue = size / 3;
            UITexture texture = piece.GetComponent<UITexture>();
            texture.mainTexture = mComponent.Picture;
            texture.SetDimensions((int)size, (int)size);
            piece.GetComponent<UIDragScrollView>().scrollView = mComponent.ScrollView;
            piece.transform.SetParent(mComponent.Grid.transform);
            piece.transform.localScale = new Vector3(DDS.DropScale, DDS.DropScale, 1);
            mPieces.Add(piece);
        }
        RepositionScrollView();
    }

    public void OnShowPrompt(DragDropPuzzle piece)
    {
        mComponent.Prompt.transform.localPosition = piece.RightPos;
        mComponent.Prompt.SetActive(true);
    }

    public void OnHidePrompt()
    {
        mComponent.Prompt.SetActive(false);
    }

    public void OnCheckTheLastPuzzle(DragDropPuzzle piece, bool isDragging)
    {
        // True when all the other pieces are placed, whether or not this piece is.
        piece.IsTheLast = mPieces.TrueForAll(p => p == piece || isPlaced(p));
        // The next round comes only on release with this piece exactly home; SetNext gets a replay
        // of the same level.
        if (!isDragging && piece.IsTheLast && isPlaced(piece))
        {
            UINext.Get.SetNext(() => Play(mLevel), OnBack);
        }
    }

    /// <summary>
    /// On release the group lines up with the dragged piece again.
    /// </summary>
    public void OnCheckGroupPuzzleDrag(DragDropPuzzle piece, bool isDragging)
    {
        if (isDragging)
        {
            // Captured at drag start from board pieces sharing a nonzero group number; an
            // ungrouped piece gets an empty list.
            mGroup = mInPuzzle.FindAll(p => p != piece && p.GroupNo != 0 && p.GroupNo == piece.GroupNo);
            return;
        }
        foreach (DragDropPuzzle member in mGroup)
        {
            // Lines members up on their target offsets from the dragged piece, removing drift from
            // the deltas: one cell right means 200 right on Normal.
            member.transform.localPosition = piece.transform.localPosition + member.RightPos - piece.RightPos;
        }
    }

    public void OnMovePuzzleGroup(Vector3 delta, DragDropPuzzle piece)
    {
        foreach (DragDropPuzzle member in mGroup)
        {
            member.transform.localPosition += delta;
        }
    }

    /// <summary>
    /// A piece put on the board keeps the place where it lies; one put back into the tray leaves its group.
    /// </summary>
    public void AddInPuzzle(DragDropPuzzle piece, bool inPuzzle)
    {
        // Removing first means a piece never appears twice in mInPuzzle.
        mInPuzzle.Remove(piece);
        if (inPuzzle)
        {
            // Read before reparenting; as a local position it is the same spot only while the
            // board is unscaled and unrotated.
            Vector3 position = piece.transform.position - mComponent.Board.position;
            piece.transform.SetParent(mComponent.Board);
            piece.transform.localPosition = position;
            mInPuzzle.Add(piece);
        }
        else
        {
            // The others keep the number, so a two-piece group leaves one piece grouped alone.
            piece.GroupNo = 0;
            RepositionScrollView();
        }
    }

    /// <summary>
    /// Within DockValue of its place the piece snaps there with its group, which every placed neighbour joins.
    /// </summary>
    public void CheckCorrectPos(DragDropPuzzle piece)
    {
        if (Vector3.Distance(piece.transform.localPosition, piece.RightPos) > piece.DockValue)
        {
            return;
        }
        // A piece not on the board is absent from mInPuzzle, so nothing snaps for it.
        foreach (DragDropPuzzle member in mInPuzzle.FindAll(p => p == piece || p.GroupNo != 0 && p.GroupNo == piece.GroupNo))
        {
            member.transform.localPosition = member.RightPos;
            foreach (DragDropPuzzle other in mInPuzzle)
            {
                // Edge neighbours only: (1,1) joins a placed (1,0) or (2,1) but never (2,2).
                if (isPlaced(other) && Math.Abs(member.PosX - other.PosX) + Math.Abs(member.PosY - other.PosY) == 1)
                {
                    join(member, other);
                }
            }
        }
    }

    public void RepositionScrollView()
    {
        mComponent.Grid.Reposition();
        mComponent.ScrollView.ResetPosition();
    }

    private bool isPlaced(DragDropPuzzle piece)
    {
        // Unity's Vector3 == has only a tiny tolerance, so in practice this needs a snap to
        // RightPos.
        return piece.IsInPuzzleArea && piece.transform.localPosition == piece.RightPos;
    }

    private void join(DragDropPuzzle piece, DragDropPuzzle other)
    {
        if (piece.GroupNo == 0)
        {
            piece.GroupNo = ++mGroupCount;
        }
        // Read before the loop overwrites it; with other in group 3 and piece in 5, every piece of
        // group 3 becomes 5.
        int old = other.GroupNo;
        foreach (DragDropPuzzle p in mInPuzzle)
        {
            if (p == other || old != 0 && p.GroupNo == old)
            {
                p.GroupNo = piece.GroupNo;
            }
        }
    }
}
