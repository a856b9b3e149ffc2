// Stand-in for the UI toolkit's UILabel: a widget holding text.
public class UILabel : UIWidget
{
    public string text;
    public int maxLineCount;
}
