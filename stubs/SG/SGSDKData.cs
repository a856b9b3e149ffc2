// Stand-in for the sign-in/billing SDK: shared session data.
namespace SG
{
    public static class SGSDKData
    {
        public static bool IsChinaVersion;
        public static bool isInit;
        public static bool isLogin;
        public static string token;
        public static string openid;
        public static string gamekey;
        public static string sessionid;
        public static string version;
        public static int KidIndex;
        public static string KidFace;
        public static string KidName;
    }
}
