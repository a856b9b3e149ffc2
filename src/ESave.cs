/// <summary>
/// PlayerPrefs keys, used by name.
/// </summary>
public enum ESave
{
    MuteMusic,
    MuteSound,
    MuteVoice,
    Language,
    Token,
    LastScene,
    UITutorialFlag
}
