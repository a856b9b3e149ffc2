using UnityEngine;

public class UIPuzzle : UIGameBase<UIPuzzle>
{
    public enum EPuzzleLevel
    {
        Easy,
        Normal,
        Hard
    }

    public DragDropScale DDS;

    public void Play(EPuzzleLevel level)
    {
    }
    public void OnShowPrompt(DragDropPuzzle piece)
    {
    }
    public void OnHidePrompt()
    {
    }
    public void OnCheckTheLastPuzzle(DragDropPuzzle piece, bool isDragging)
    {
    }
    public void OnCheckGroupPuzzleDrag(DragDropPuzzle piece, bool isDragging)
    {
    }
    public void OnMovePuzzleGroup(Vector3 delta, DragDropPuzzle piece)
    {
    }
    public void AddInPuzzle(DragDropPuzzle piece, bool inPuzzle)
    {
    }
    public void CheckCorrectPos(DragDropPuzzle piece)
    {
    }
    public void RepositionScrollView()
    {
    }
}
