/*
 * Marks a drop zone with the scale that pieces take there and whether it is the puzzle area.
 */
using UnityEngine;

public class DragDropScale : MonoBehaviour {

    public float DropScale;
    public bool IsPuzzleArea;
}
