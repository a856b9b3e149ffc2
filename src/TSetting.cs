/// <summary>
/// Player settings; LanguageValue is the language code the SDK's "changeLanguage" takes.
/// </summary>
public class TSetting
{
    private static readonly string[] mLanguageValues = { "en", "zh_CN", "zh_TW" };

    public ELanguage Language;
    public bool MuteMusic;
    public bool MuteSound;
    public bool MuteVoice;
    public string Token = string.Empty;

    public string LanguageValue
    {
        get
        {
            return mLanguageValues[(int)Language];
        }
    }
}
