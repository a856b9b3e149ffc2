using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

#if UNITY_ANDROID
using Newtonsoft.Json;
#endif
using UnityEngine.UI;
using DG.Tweening;
using ThisIsPlayground;
using MiniJSON;
using SG;

public class LobbyStart : MonoBehaviour, SGUCallbackEntity
{
    public string OpenID = string.Empty;

    private EventDelegate.Callback afterInit;

    private float mPlayingSecondTemp = 0f;
    private bool mIsSDK = false;

	// Use this for initialization
    void Start()
    {
        #region Host
        NetworkMgr.Get.SetHost(FileMgr.URL);
        #endregion

        #region Initial Game Setting
        TextConst.InitDefault();
        GameData.InitGameSetting();
        #endregion
        long availSize = SimpleDiskUtils.DiskUtils.CheckAvailableSpace(true);
        if (availSize < 5)
        {
            UIMessage.Get.ShowMessage(TextConst.S((int)TextID.Error), TextConst.S((int)TextID.NoEnoughDeviceSize), () => {
                Application.Quit();
            }, null, true);
            return;
        }

        #region SDK
        SGU.initialize(this);
        SGU.Init("gameServerClass=com.sg.util.SGGameServerPeep&location=beijing&widget=hidden", false);

        if (GameData.IsChinaVersion)
        {
            GameData.Setting.Language = ELanguage.CN;
        }

        sdkSetting();
        #endregion

        #region Device
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        #endregion

        UIStart.Visible = true;
        UIStart.Get.OnAninationFinish = checkServerDataVersion;

	}

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (mIsSDK)
            {
                if (SGMessageBox.Visible)
                {
                    SGMessageBox.Get.DoBack();
                }
                else if (UIUserCenter.Visible)
                {
                    UIUserCenter.Get.DoBack();
                }
                else if (UIParentalLock.Visible)
                {
                    UIParentalLock.Get.DoBack();
                }
                else if (SGRest.Visible)
                {
                    SGRest.Get.OnUnlock();
                }

            }
            else
            {
                if (UIMessage.Visible)
                {
                    UIMessage.Get.OnNo();
                }
                else if (UIPay.Visible)
                {
                    UIPay.Get.OnCancel();
                }
                else if (UILoading.Visible)
                {
                    if (UIStart.Visible) return;
                    StopAllCoroutines();
                    ResourceMgr.Get.StopLoadUI();
                    UILoading.Visible = false;
                }
                else if (UISetting.Visible)
                {
                    UISetting.Get.OnClose();
                }
                else if (UIShop.Visible)
                {
                    UIShop.Get.OnClose();
                }
                else if (UIGameAndVideo.Visible)
                {
                    if (UITutorial.Visible)
                    {
                        UIMessage.Get.ShowMessage(TextConst.S((int)TextID.Error), TextConst.S((int)TextID.ExcuteTutotial),
                            () => {
                            UITutorial.Get.SetTutorialSkip();
                            UITutorial.Visible = false;
                        }, null);
                    }
                    else
                    {
                        AskQuitGame();
                    }
                }
                else if (UILobby.Visible)
                {
                    if (UIVideo.Visible)
                    {
                        UIVideo.Get.OnClose();
                    }
                    else if (UITutorial.Visible)
                    {
                        UIMessage.Get.ShowMessage(TextConst.S((int)TextID.Error), TextConst.S((int)TextID.ExcuteTutotial),
                            () =>
                            {
                                UITutorial.Get.SetTutorialSkip();
                                UITutorial.Visible = false;
                            }, null);
                    }
                    else
                    {
                        UILobby.Get.OnGameAndVideo();
                    }
                }
                else if (UIGames.Visible)
                {
                    UIGames.Get.OnHome();
                }
                else if (UIVideo.Visible)
                {
                    UIMessage.Get.ShowMessage(TextConst.S(1027), TextConst.S((int)TextID.QuitWatchVideo),
                        () =>
                        {
                            UIVideo.Get.OnClose();
                        }, null);
                }
                else
                {
                    if (UIFinish.Visible)
                    {
                        UIFinish.Get.Close();
                    }
#region HopToIt
                    if (UIHopToIt.Visible)
                    {
                        UIHopToIt.Get.OnBack();
                    }
                    else if (UIWhichFish.Visible)
                    {
                        UIWhichFish.Get.OnBack();
                    }
                    else if (UIHouseHunt.Visible)
                    {
                        UIHouseHunt.Get.OnBack();
                    }
                    else if (UIQuackSnacks.Visible)
                    {
                        UIQuackSnacks.Get.OnBack();
                    }
                    else if (UIPaintSplat.Visible)
                    {
                        UIPaintSplat.Get.OnBack();
                    }
                    else if (UINightLight.Visible)
                    {
                        UINightLight.Get.OnBack();
                    }
                    else if (UIShadowShapes.Visible)
                    {
                        UIShadowShapes.Get.OnBack();
                    }
                    else if (UISoundsLikeFun.Visible)
                    {
                        UISoundsLikeFun.Get.OnBack();
                    }
                    else if (UIRoundAndRound.Visible)
                    {
                        UIRoundAndRound.Get.OnBack();
                    }
                    else if (UIMemoryGame.Visible)
                    {
                        UIMemoryGame.Get.OnBack();
                    }
                    else if (UIPuzzle.Visible)
                    {
                        UIPuzzle.Get.OnBack();
                    }
                    else if (UIFishSwish.Visible)
                    {
                        UIFishSwish.Get.OnBack();
                    }
                    else if (UIQuacksApples.Visible)
                    {
                        UIQuacksApples.Get.OnBack();
                    }
#endregion
                    else
                    {
                        AskQuitGame();
                    }

                }

            }
        }

    }

    private void AskQuitGame()
    {
        PlayerPrefs.Save();
        UIMessage.Get.ShowMessage(TextConst.S((int)TextID.Exit), TextConst.S((int)TextID.QuitGame),
            () => {
            Platform.QuitGame();
        }, null);
    }

    public void HandleOnFocus()
    {
        if (UIPay.Visible)
        {
            UIPay.Get.OnResume();
        }
        if (SGSDKData.isLogin)
        {
            SGU.StartGame();
        }
    }

    void OnApplicationQuit()
    {
        if (SGSDKData.isLogin)
        {
            SGU.StopGame();
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            if (SGSDKData.isLogin)
            {
                SGU.StopGame();
            }
        }
        else
        {
            HandleOnFocus();
        }
    }

    void checkVideoPlatform(bool ok, WWW www)
    {
        Platform.IsUseAQY = !ok;
    }

    void checkServerDataVersion()
    {
        UILoading.Visible = true;

        if (!GameData.IsChinaVersion)
        {
            NetworkMgr.Get.Ping("https://youtube.com", checkVideoPlatform);
        }

        if (NetworkMgr.Get.CheckNetwork())
        {
            WWWForm wf = new WWWForm();
            wf.AddField("Kind", 0);
            NetworkMgr.Get.Command("dataversion", waitServerDataVersion, wf);
        }
        else
        {
            FileMgr.Get.LoadFileResource(WaitUILoading);
        }
    }

    void waitServerDataVersion(bool ok, WWW www)
    {
        if (ok && !string.IsNullOrEmpty(www.text))
        {
            FileMgr.Get.LoadServerDataVersion(www.text);
            FileMgr.Get.CheckServerDataVersion(WaitUILoading);    
        }
        else //no network
        {
            FileMgr.Get.LoadFileResource(WaitUILoading);
        }
    }

    void WaitUILoading()
    {
        StartCoroutine(delayEnterLobby());
    }

    IEnumerator delayEnterLobby()
    {
        yield return new WaitForSeconds(2f);
        EnterLobby();
    }

    public void EnterLobby()
    {
        UILoading.Visible = false;
        if (NetworkMgr.Get.CheckNetwork())
        {
            if (SGSDKData.isInit)
            {
                handleLogin();
            }
            else
            {
                SGU.Init("gameServerClass=com.sg.util.SGGameServerPeep&location=beijing&widget=hidden", false);
                afterInit = handleLogin;
            }
        }
        else //no network
        {
            StartCoroutine(loginSuccess((int)SGUResult.Success, OpenID));
        }
    }

    void waitDeviceLogin(WWW www)
    {
        if (!string.IsNullOrEmpty(www.text))
        {
            GameData.OpenID = www.text;
        }
        StartCoroutine(loginSuccess((int)SGUResult.SendMailStatus, GameData.OpenID));
    }

    void onDestroyUIStart()
    {
        UIStart.Visible = false;
    }

    void handleLogin()
    {
        StartCoroutine(sgLogin(1f));
    }

    void IAPRestore(string rawData)
    {
        try
        {
            if (!string.IsNullOrEmpty(rawData))
            {
                Debug.Log(rawData);
                SGRestoreRawData srrd = JsonConvertWrapper.DeserializeObject<SGRestoreRawData>(rawData);
                if ((srrd!=null) && (srrd.Data!=null) && (srrd.Data.ProductiDs!=null) && (srrd.Data.ProductiDs.Length>0))
                {
                    if (GameData.GameRecord == null)
                    {
                        GameData.GameRecord = new TGameRecord();
                    }
                    if (GameData.GameRecord.Stages == null)
                    {
                        GameData.GameRecord.Stages = new Dictionary<int, TStageRecord>();
                    }
                    for (int i = 0; i < srrd.Data.ProductiDs.Length; i++)
                    {
                        for (int j = 0; j < GameData.ShopData.Length; j++)
                        {
                            if (!string.IsNullOrEmpty(srrd.Data.ProductiDs[i]) && 
                                srrd.Data.ProductiDs[i] == GameData.ShopData[j].ProductIDiOS)
                            {
                                if (GameData.ShopData[j].UnlockMultiStage != null)
                                {
                                    for (int k = 0; k < GameData.ShopData[j].UnlockMultiStage.Length; k++)
                                    {
                                        int stageID = GameData.ShopData[j].UnlockMultiStage[k];
                                        if(GameData.GameRecord.Stages.ContainsKey(stageID))
                                        {
                                            TStageRecord t = GameData.GameRecord.Stages[stageID];
                                            t.Open = true;
                                        }
                                        else
                                        {
                                            TStageRecord tTemp = new TStageRecord();
                                            tTemp.Open = true;
                                            GameData.GameRecord.Stages.Add(stageID, tTemp);
                                        }
                                    }
                                }
                                else if (GameData.ShopData[j].UnlockStage == 99)
                                {
                                    for(int m=0; m < GameData.StageData.Length; m++)
                                    {
                                        if (GameData.StageData[m].Kind == 1)
                                        {
                                            int stageID = GameData.StageData[m].ID;
                                            if(GameData.GameRecord.Stages.ContainsKey(stageID))
                                            {
                                                TStageRecord t = GameData.GameRecord.Stages[stageID];
                                                t.Open = true;
                                            }
                                            else
                                            {
                                                TStageRecord tTemp = new TStageRecord();
                                                tTemp.Open = true;
                                                GameData.GameRecord.Stages.Add(stageID, tTemp);
                                            }
                                        }
                                    }
                                }
                                break;
                            }
                        }
                    }
                    if (UISetting.Visible)
                    {
                        UISetting.Visible = false;
                    }
                    if (UIGames.Visible)
                    {
                        UIGames.Get.SetButtonLock();
                    }
                    UIHint.Get.ShowHint(TextConst.S((int)TextID.IAP_RestoreSuccess), EHint.Normal);
                }
            }
        }
        catch(Exception e)
        {
            Debug.Log(e.ToString());
        }


    }

    void sdkSetting()
    {
        SGU.RunExtMethod("changeLanguage", GameData.Setting.LanguageValue);
    }

    IEnumerator sgInit()
    {
        yield return new WaitForSeconds(0.2f);
        SGU.Init("gameServerClass=com.sg.util.SGGameServerPeep&location=beijing&widget=hidden", false);
    }

    IEnumerator sgLogin(float sec)
    {
        yield return new WaitForSeconds(sec);
        if (!string.IsNullOrEmpty(GameData.Setting.Token))
        {
            SGU.Recover(GameData.Setting.Token);
        }
        else
        {
            SGU.Login();
        }
    }

    IEnumerator sgLogout()
    {
        yield return new WaitForSeconds(0.4f);
        if (UIGameAndVideo.Visible)
        {
            UIGameAndVideo.Get.SetDestroyWhenHide(true);
            UIGameAndVideo.Visible = false;
        }
        UILoading.Visible = false;
        UILobby.Visible = false;
        UIGames.Visible = false;
        UIStart.Visible = true;
        UIStart.Get.OnAninationFinish = SGU.Login;

        #region LOG
        Statistic.Get.LogEvent((int)ELogType.QiutGame, string.Empty, 1601);
        #endregion
    }

    IEnumerator waitRefreshUI()
    {
        yield return new WaitForSeconds(0.4f);
        updateUI();
    }

    IEnumerator loginSuccess(int code, string openID = "")
    {
        yield return new WaitForSeconds(2f);

        UIGameAndVideo.Visible = true;
        updateUI();
        SGUINotification.Get.SetNotification(onShowUIMask, onHideUIMask);
        SGTimer.Get.CheckTimer();
        SGTimer.Get.Init();
        UIStart.Visible = false;
        UILoading.Visible = false;

        if (NetworkMgr.Get.CheckNetwork())
        {
            SGU.StartGame();
            if (openID == string.Empty)
            {
                GameData.OpenID = SGSDKData.openid;
            }
            WWWForm wf = new WWWForm();
            wf.AddField("GameKey", "YOUR_GAME_KEY");
            wf.AddField("OpenID", GameData.OpenID);
            NetworkMgr.Get.Command("gamerecord", waitGameRecord, wf);
        }

        if (code == (int)SGUResult.SignupStatus)
        {
            #region LOG
            Statistic.Get.LogEvent((int)ELogType.SignupSuccess, GameData.OpenID, code);
            #endregion
        }
        else if (code == (int)SGUResult.ResetPasswordStatus || code == (int)SGUResult.LoginWithGooglePlus || code == (int)SGUResult.LoginWithFaceBook)
        {
            #region LOG
            Statistic.Get.LogEvent((int)ELogType.SignAccount, GameData.OpenID, code);
            #endregion
        }
    }

    void updateUI()
    {
        if (UIGameAndVideo.Visible)
        {
            UIGameAndVideo.Get.RefreshUI();
        }
        if (UIMenu.Visible)
        {
            UIMenu.Get.RefreshUI();
        }
        if (UIGames.Visible)
        {
            UIGames.Get.SetButtonLock();
        }
    }

    void waitGameRecord(bool ok, WWW www)
    {
        if (ok && !string.IsNullOrEmpty(www.text))
        {
            GameData.GameRecord = JsonConvertWrapper.DeserializeObject<TGameRecord>(www.text);
            Debug.LogFormat ("####waitGameRecord: GameRecord.gold = {0} ######", GameData.GameRecord.Gold);

            if (UIGames.Visible)
            {
                UIGames.Get.SetButtonLock();
            }
            if (UIMenu.Visible)
            {
                UIMenu.Get.InitCoin();
                if (GameData.GameRecord.AddSilver> 0)
                {
                    TCoinDiff tcd = new TCoinDiff();
                    tcd.DiffValue = GameData.GameRecord.AddSilver;
                    tcd.Res = UIMenuAnimation.ERes.Silver;
                    tcd.WorldStartPoint = Vector3.zero;
                    UIMenu.Get.PlayAnimation(tcd);
                    GameData.GameRecord.AddSilver = 0;
                }
            }
#region notice
            if (!string.IsNullOrEmpty(GameData.GameRecord.Notice.Text))
            {
                if (UILobby.Visible || UIGameAndVideo.Visible || UIGames.Visible )
                {
                    if (!TutorialFunction.Get.IsTutorial)
                    {
                        UIMessage.Get.ShowMessage(TextConst.S((int)TextID.Notice), GameData.GameRecord.Notice.Text);
                    }
                }

            }
#endregion
        }
    }

    void onShowUIMask()
    {
        UIMask.Visible = true;
        mIsSDK = true;
        if (UIVideo.Visible)
        {
            UIVideo.Get.Stop();
        }
        mPlayingSecondTemp = GameData.PlayingSecond;
    }

    void onHideUIMask()
    {
        mIsSDK = false;
        if (UIVideo.Visible)
        {
            UIVideo.Get.Play();
        }
        UIMask.Visible = false;
        GameData.PlayingSecond = mPlayingSecondTemp;
    }

    string parseOrderStateJSON(string jtext)
    {
        string pid = "abc";
        object data;
        Dictionary<string, object> temp=null;
        string t = jtext.Replace("OK/", string.Empty);
        data = Json.Deserialize(t);

        if(data != null)
        {
            Dictionary<string, object> tempData = data as Dictionary<string, object>;

            if (tempData.ContainsKey("data_raw") )
            {
                object orderData = tempData["data_raw"];

                if (orderData != null)
                {
                    temp = orderData as Dictionary<string, object>;
                    pid = Json.Serialize(temp);
                }
            }
        }
        return pid;
    }

    #region zGoSDK callback
    public void OnState(SGUState state)
    {
                
    }

    public void OnProduct(SGUResult resultCode, SGUProduct product)
    {
		if (product != null)
        {
            Debug.LogFormat("#### OnProduct: pid={0},gold={1},price={2},pname={3}####", 
                product.ProductID,
                product.Coins, 
                product.Price,
                product.ProductName);

            if (UIGames.Visible)
            {
                UIGames.Get.onEachProduct(product.ProductID, product.ProductName, product.Price);
            }

        }else
        {
            if (UIGames.Visible)
            {
                UIGames.Get.onProductListEnd();
            }               
        }
        
    }

    public void OnOrderInfo(SGUResult resultCode, SGUOrder order)
    {
        
    }

    public void OnDebugInfo(string info)
    {
        if (info.EndsWith("\n"))
        {
            info = info.Replace ("\n", string.Empty);
        }
        Debug.Log(info);
    }

    public void OnInit(SGUResult resultCode)
    {
        if (resultCode == SGUResult.Success)
        {
            SGU.SetSystemProperty ("sgutil.zhimiao_channel_server", "www.sdkserver.example:12000");
            SGU.SetSystemProperty ("sgutil.zhimiao_game_server", "www.sdkserver.example:21000");

            SGSDKData.isInit = true;
            if (afterInit != null)
            {
                afterInit();
                afterInit = null;
            }
        }
        else
        {
            SGSDKData.isInit = false;
        }
    }

    public void OnLogin(SGUResult resultCode, SGUAccount account)
    {
        if (resultCode == SGUResult.Success)
        {
            SGSDKData.isLogin = true;
            SGSDKData.token = account.RecoverToken;
            SGSDKData.openid = account.OpenID;
            SGSDKData.gamekey = "YOUR_GAME_KEY";
            SGSDKData.sessionid = account.SG_SessionID;
            SGSDKData.version = account.Version;

            SGU.GetPlayerDetails();

            GameData.Setting.Token = account.RecoverToken;
            GameData.SaveToken();

			StartCoroutine(loginSuccess((int)resultCode));
        }
        else if (resultCode == SGUResult.LoginFailStatus)
        {
            SGSDKData.isLogin = false;
            GameData.Setting.Token = string.Empty;
        }
        else if (resultCode == SGUResult.LogoutStatus)
        {
            SGSDKData.isLogin = false;
            GameData.Setting.Token = string.Empty;
            GameData.SaveToken();
            handleLogin();
        }
    }

    public void OnPay(SGUResult resultCode)
    {
        Debug.LogFormat ("#### OnPay: resultCode={0} ####", resultCode);
    }

    public void OnOrderState(SGUResult resultCode, SGUOrderState order_state)
    {
        string state = order_state.State;
        Debug.LogFormat("#### OnOrderState: orderstate={0},orderid={1},pid={2} ####", 
            state, order_state.OrderID,order_state.ProductID);

        if (state.Equals("delivered")) //google
        {
            string orderid=string.Empty;
            string message=string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(order_state.Message))
                {
                    Debug.Log(order_state.Message);
                    SGPayRawData sprd = JsonConvertWrapper.DeserializeObject<SGPayRawData>(order_state.Message);
                    if ((sprd != null) && (sprd.Data != null) && (sprd.Data.Receipt!=null) && (sprd.Data.OrderID!=null))
                    {
                        orderid = sprd.Data.OrderID;
                        message = sprd.Data.Receipt;
                    }
                }
            }
            catch(Exception e)
            {
                Debug.Log(e.ToString());
            }
            
            GameData.SendBuyProduct(orderid, message);
        }
        else if (state.Equals("accepted"))
        {
            StartCoroutine(doGetOrderState(order_state.OrderID));
        }
    }

    public void OnLogout(SGUResult resultCode)
    {
        GameData.Setting.Token = string.Empty;
        GameData.SaveToken();

        StartCoroutine(sgLogout());
    }

    public void OnTreasureList(SGUResult resultCode, SGUTreasure treasure)
    {
        if (treasure != null)
        {
            Debug.LogFormat("##### OnTreasureList:treasure[{0}]={1} ####", treasure.Name, treasure.Value);
            if (resultCode == SGUResult.UpdateStatus)
            {     
                if (treasure.Name.Equals("Gold"))
                {
                    GameData.SetGold(treasure.Value);
                }
            }
            UIMenu.Get.InitCoin();
        }
    }

    public void OnTreasure(SGUResult resultCode, SGUTreasure treasure)
    {

    }

    public void OnRemoteLog(SGUResult resultCode)
    {
        
    }

    public void OnRemoteLogValue(SGUResult resultCode, string key, int value, string msg)
    {
		
    }

    public void OnStartGame(SGUResult resultCode)
    {
		
    }

    public void OnStopGame(SGUResult resultCode)
    {
		
    }

    public void OnExtMethodList(SGUResult resultCode, SGUExtMethod em)
    {
        
    }

    public void OnExtMethod(SGUResult resultCode, SGUExtMethodResult emr)
    {
        if (emr.Cookie.StartsWith ("signUp") || emr.Cookie.StartsWith ("resetPassword")) {
            GameData.SaveToken ();
			StartCoroutine(loginSuccess((int)SGUResult.ResetPasswordStatus));
        }
        
    }

    public void OnPlayerDetails(SGUResult resultCode, SGUPlayerDetails details)
    {
        Debug.LogFormat ("####OnPlayerDetails: resultCode = {0} ######", resultCode);
        if (resultCode == SGUResult.UpdateStatus)
        {
            SGSDKData.KidIndex = details.KidIndex;
            SGSDKData.KidFace = details.KidFace;
            SGSDKData.KidName = details.Children[details.KidIndex].Name;
            if (UIGameAndVideo.Visible)
            {
                UIGameAndVideo.Get.RefreshUI();
            }
            StartCoroutine(doGetTreasureList());
        }
        else if (resultCode==SGUResult.ConnectStatus || resultCode==SGUResult.ConnectFailStatus)
        {
            SGHint.Get.ShowHint((int)SGTextID.NetworkFail);
        }
    }

    IEnumerator doGetTreasureList()
    {
        yield return new WaitForSeconds(0.4f);
        SGU.GetTreasureList();
    }

    IEnumerator doGetOrderState(string orid)
    {
        yield return new WaitForSeconds(2.4f);
        SGU.GetOrderState(orid);
    }
    #endregion


}
