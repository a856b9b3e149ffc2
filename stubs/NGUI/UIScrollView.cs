// Stand-in for the UI toolkit's UIScrollView: never scrolls here, so it is always at its start.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public void ResetPosition()
    {
    }
}
