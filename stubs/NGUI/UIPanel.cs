// Stand-in for the UI toolkit's UIPanel: a layer of widgets with its depth.
public class UIPanel : UIRect
{
    public int depth;
}
