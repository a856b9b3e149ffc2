public class UIMenuAnimation
{
    public enum ERes
    {
        Gold,
        Silver
    }
}
