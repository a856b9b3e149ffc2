// Stand-in for the UI toolkit's UITexture: a widget showing a texture.
using UnityEngine;

public class UITexture : UIWidget
{
    public Texture mainTexture;
}
