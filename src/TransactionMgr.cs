/*
 * Sends a coin purchase of a stage to the server. On success it replaces the player's record with
 * the reply, refreshes the menu and runs the request's OnDone; on failure it shows a warning hint
 * and OnDone does not run.
 */
using UnityEngine;

/// <summary>
/// Opens stages with coins through the game's server.
/// </summary>
public class TransactionMgr : ClassSingleton<TransactionMgr>
{
    public void AskBuyStage(object param)
    {
        // param must be a TSpendCoin or the cast throws. The lambda below carries it through to
        // the reply.
        TSpendCoin spendCoin = (TSpendCoin)param;
        WWWForm form = new WWWForm();
        form.AddField("OpenID", GameData.OpenID);
        form.AddField("StageID", spendCoin.StageID);
        form.AddField("Kind", spendCoin.CoinKind);
        NetworkMgr.Get.Command("buystage", (ok, www) => waitBuyStage(ok, www, spendCoin), form);
    }

    private void waitBuyStage(bool ok, WWW www, TSpendCoin spendCoin)
    {
        if (ok)
        {
            GameData.GameRecord = JsonConvertWrapper.DeserializeObject<TGameRecord>(www.text);
            UIMenu.Get.RefreshUI();
            spendCoin.OnDone();
        }
        else
        {
            UIHint.Get.ShowHint(TextConst.S(1129), EHint.Warn);
        }
    }
}
