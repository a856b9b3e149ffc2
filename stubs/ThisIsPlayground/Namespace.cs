// Stand-in for the ThisIsPlayground namespace that LobbyStart imports; nothing in it is used.
namespace ThisIsPlayground
{
    internal static class Namespace
    {
    }
}
