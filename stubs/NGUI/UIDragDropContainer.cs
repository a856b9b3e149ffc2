// Stand-in for the UI toolkit's UIDragDropContainer: a drop surface; items land under reparentTarget, or under the container when it is unset.
using UnityEngine;

public class UIDragDropContainer : MonoBehaviour
{
    public Transform reparentTarget;
}
