/// <summary>
/// Text languages, in the order of the settings screen's language toggles.
/// </summary>
public enum ELanguage
{
    English,
    CN,
    TW
}
