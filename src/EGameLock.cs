/// <summary>
/// Lock kinds Play, Login, Coin, Quest and Pay, numbered from zero.
/// </summary>
public enum EGameLock
{
    Play,
    Login,
    Coin,
    Quest,
    Pay
}
