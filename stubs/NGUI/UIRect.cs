// Stand-in for the UI toolkit's UIRect: the base of widgets and panels, with its bottom anchor.
using UnityEngine;

public class UIRect : MonoBehaviour
{
    public class AnchorPoint
    {
        public Transform target;
    }

    public AnchorPoint bottomAnchor = new AnchorPoint();
}
