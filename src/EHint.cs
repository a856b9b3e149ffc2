/// <summary>
/// Hint styles; Warn is used when buying a stage fails.
/// </summary>
public enum EHint
{
    Normal,
    Warn
}
