// Stand-in for the sign-in/billing SDK: play-time timer.
namespace SG
{
    public class SGTimer
    {
        public static SGTimer Get { get; } = new SGTimer();

        public void CheckTimer()
        {
        }

        public void Init()
        {
        }
    }
}
