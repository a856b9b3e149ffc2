/// <summary>
/// Ids of the text table (Resources/Data/Text.json).
/// </summary>
public enum TextID
{
    Error = 1001,
    ExcuteTutotial = 1002,
    Exit = 1003,
    IAP_RestoreSuccess = 1004,
    NoEnoughDeviceSize = 1005,
    Notice = 1006,
    QuitGame = 1007,
    QuitWatchVideo = 1008
}
