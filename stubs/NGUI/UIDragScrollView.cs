// Stand-in for the UI toolkit's UIDragScrollView: names the scroll view a drag belongs to.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}
