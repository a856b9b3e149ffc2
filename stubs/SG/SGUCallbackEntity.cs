// Stand-in for the sign-in/billing SDK: callback interface.
namespace SG
{
    public interface SGUCallbackEntity
    {
        void OnState(SGUState state);
        void OnProduct(SGUResult resultCode, SGUProduct product);
        void OnOrderInfo(SGUResult resultCode, SGUOrder order);
        void OnDebugInfo(string info);
        void OnInit(SGUResult resultCode);
        void OnLogin(SGUResult resultCode, SGUAccount account);
        void OnPay(SGUResult resultCode);
        void OnOrderState(SGUResult resultCode, SGUOrderState order_state);
        void OnLogout(SGUResult resultCode);
        void OnTreasureList(SGUResult resultCode, SGUTreasure treasure);
        void OnTreasure(SGUResult resultCode, SGUTreasure treasure);
        void OnRemoteLog(SGUResult resultCode);
        void OnRemoteLogValue(SGUResult resultCode, string key, int value, string msg);
        void OnStartGame(SGUResult resultCode);
        void OnStopGame(SGUResult resultCode);
        void OnExtMethodList(SGUResult resultCode, SGUExtMethod em);
        void OnExtMethod(SGUResult resultCode, SGUExtMethodResult emr);
        void OnPlayerDetails(SGUResult resultCode, SGUPlayerDetails details);
    }
}
