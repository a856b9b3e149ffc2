using UnityEngine;

public class UIMemoryGame : UIGameBase<UIMemoryGame>
{
    public enum EMemoryLevel
    {
        Easy,
        Normal,
        Hard
    }

    public void Play(EMemoryLevel level)
    {
    }
}
