/// <summary>
/// Pages of the games screen; each value is the TStageData.Kind it shows.
/// </summary>
public enum EUIGamesPage
{
    VideoGame = 1,
    BrainGame = 2,
    ChallengeGame = 3
}
