// Stand-in for the sign-in/billing SDK: rest-time screen.
namespace SG
{
    public class SGRest : SGScreen<SGRest>
    {
        public void OnUnlock()
        {
            Visible = false;
        }
    }
}
