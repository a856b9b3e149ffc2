// Stand-in for the sign-in/billing SDK: base of its screens (a Visible flag and a shared instance).
namespace SG
{
    public abstract class SGScreen<T> where T : SGScreen<T>, new()
    {
        private static bool mVisible;

        public static T Get { get; } = new T();

        public static bool Visible
        {
            get => mVisible;
            set
            {
                if (mVisible != value)
                {
                    mVisible = value;
                    SGUINotification.Get.Notify(value);
                }
            }
        }

        public void DoBack()
        {
            Visible = false;
        }
    }
}
