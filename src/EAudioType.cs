/// <summary>
/// Audio kinds, matching the three mute settings: music, sound, voice.
/// </summary>
public enum EAudioType
{
    Music,
    Sound,
    Voice
}
