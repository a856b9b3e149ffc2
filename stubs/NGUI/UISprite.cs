// Stand-in for the UI toolkit's UISprite: a widget showing a named sprite.
public class UISprite : UIWidget
{
    public string spriteName;
}
