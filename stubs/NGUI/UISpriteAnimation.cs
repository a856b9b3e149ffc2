// Stand-in for the UI toolkit's UISpriteAnimation: the sprite frames are not drawn here.
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
    public void ResetToBeginning()
    {
    }
}
