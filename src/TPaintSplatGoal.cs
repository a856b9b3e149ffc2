/// <summary>
/// A colour to mix: Goal1 and Goal2 are the paint counts that make it, Color its RGB.
/// </summary>
public class TPaintSplatGoal
{
    public string Sequence;
    public int[] Goal1;
    public int[] Goal2;
    public byte[] Color;
}
