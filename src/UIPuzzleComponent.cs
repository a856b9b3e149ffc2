using UnityEngine;

/// <summary>
/// Holds the jigsaw's references; the tray stays on UIPuzzle, where the pieces read it.
/// </summary>
public class UIPuzzleComponent : MonoBehaviour {

    public Transform Board;

    /// <summary>
    /// Marks the dragged piece's place; a piece dropped on it lands there.
    /// </summary>
    public GameObject Prompt;
    public UIScrollView ScrollView;
    public UIGrid Grid;
    public GameObject Piece;
    public Texture2D Picture;
}
