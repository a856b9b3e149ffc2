// Stand-in for the sign-in/billing SDK: parental lock screen.
namespace SG
{
    public class UIParentalLock : SGScreen<UIParentalLock>
    {
    }
}
