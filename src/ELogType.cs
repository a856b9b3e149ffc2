/// <summary>
/// Event types sent with Statistic.LogEvent; 11 (game opened) and 12 (game finished) are sent as numbers.
/// </summary>
public enum ELogType
{
    SignupSuccess = 1,
    SignAccount = 2,
    QiutGame = 3
}
