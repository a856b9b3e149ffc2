// Stand-in for the UI toolkit's UISpriteAnimation: counts one sprite frame per engine frame.
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
    public int frameIndex { get; private set; }

    public void ResetToBeginning()
    {
        frameIndex = 0;
    }

    private void Update()
    {
        frameIndex++;
    }
}
