// Stand-in for the sign-in/billing SDK: user centre screen.
namespace SG
{
    public class UIUserCenter : SGScreen<UIUserCenter>
    {
    }
}
