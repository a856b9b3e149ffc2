// Stand-in for the sign-in/billing SDK: text settings.
namespace SG
{
    public enum ESGLanguage
    {
        CN,
        TW,
        EN
    }

    public enum SGTextID
    {
        NetworkFail
    }

    public static class SGTextConst
    {
        public static ESGLanguage Language;
    }
}
