// Stand-in for the UI toolkit's UICamera: the current touch and the object under it.
using UnityEngine;

public static class UICamera
{
    public class MouseOrTouch
    {
    }

    public static MouseOrTouch currentTouch;
    public static GameObject hoveredObject;
}
