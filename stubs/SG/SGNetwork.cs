// Stand-in for the sign-in/billing SDK: network helper.
using System;

namespace SG
{
    public class SGNetwork
    {
        public static SGNetwork Get { get; } = new SGNetwork();

        public static Action<string, string> OnKidChange;

        public bool IsChinaVersion;
    }
}
