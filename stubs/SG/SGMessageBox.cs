// Stand-in for the sign-in/billing SDK: message box screen.
namespace SG
{
    public class SGMessageBox : SGScreen<SGMessageBox>
    {
    }
}
