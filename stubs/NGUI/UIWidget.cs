// Stand-in for the UI toolkit's UIWidget: depth, size and colour of a drawn element.
using UnityEngine;

public class UIWidget : UIRect
{
    public int depth;
    public int width = 100;
    public int height = 100;
    public Color color = Color.white;
    private int mNativeWidth;
    private int mNativeHeight;

    public Vector2 localSize
    {
        get { return new Vector2(width, height); }
    }

    public void MakePixelPerfect()
    {
        if (mNativeWidth == 0)
        {
            mNativeWidth = width;
            mNativeHeight = height;
        }
        SetDimensions(mNativeWidth, mNativeHeight);
    }

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }
}
