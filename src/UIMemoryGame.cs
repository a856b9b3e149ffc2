using System;

public class UIMemoryGame : UIGameBase<UIMemoryGame>
{
    public enum EMemoryLevel
    {
        Easy,
        Normal,
        Hard
    }

    /// <summary>
    /// Shows the screen with the board named after the level.
    /// </summary>
    public void Play(EMemoryLevel level)
    {
        Visible = true;
        foreach (EMemoryLevel board in Enum.GetValues(typeof(EMemoryLevel)))
        {
            transform.Find(board.ToString()).gameObject.SetActive(board == level);
        }
    }
}
