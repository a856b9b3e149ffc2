// Stand-in for the sign-in/billing SDK: raw store-receipt payloads.
namespace SG
{
    public class SGRestoreRawData
    {
        public class TData
        {
            public string[] ProductiDs;
        }

        public TData Data;
    }

    public class SGPayRawData
    {
        public class TData
        {
            public string OrderID;
            public string Receipt;
        }

        public TData Data;
    }
}
