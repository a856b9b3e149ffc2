// Stand-in for the sign-in/billing SDK: callback interface.
namespace SG
{
    public interface SGUCallbackEntity
    {
        void OnProduct(SGUResult resultCode, SGUProduct product);
        void OnInit(SGUResult resultCode);
        void OnLogin(SGUResult resultCode, SGUAccount account);
        void OnPay(SGUResult resultCode);
        void OnOrderState(SGUResult resultCode, SGUOrderState order_state);
        void OnLogout(SGUResult resultCode);
        void OnTreasureList(SGUResult resultCode, SGUTreasure treasure);
        void OnStartGame(SGUResult resultCode);
        void OnStopGame(SGUResult resultCode);
        void OnExtMethod(SGUResult resultCode, SGUExtMethodResult emr);
        void OnPlayerDetails(SGUResult resultCode, SGUPlayerDetails details);
    }
}
