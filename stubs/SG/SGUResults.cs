// Stand-in for the sign-in/billing SDK: answer types.
namespace SG
{
    public class SGUState
    {
    }

    public class SGUOrder
    {
    }

    public class SGUExtMethod
    {
    }

    public class SGUExtMethodResult
    {
        public string Cookie;
    }

    public class SGUAccount
    {
        public string OpenID;
        public string RecoverToken;
        public string SG_SessionID;
        public string Version;
    }

    public class SGUProduct
    {
        public string ProductID;
        public string ProductName;
        public string Price;
        public int Coins;
    }

    public class SGUOrderState
    {
        public string OrderID;
        public string ProductID;
        public string State;
        public string Message;
    }

    public class SGUTreasure
    {
        public string Name;
        public int Value;
    }

    public class SGUChild
    {
        public string Name;
    }

    public class SGUPlayerDetails
    {
        public int KidIndex;
        public string KidFace;
        public SGUChild[] Children;
    }
}
