/// <summary>
/// Notice text in the player's record, empty until the server sends one.
/// </summary>
public class TNotice
{
    public string Text = string.Empty;
}
