using UnityEngine;
using Newtonsoft.Json;

using System.Collections.Generic;
using System;

public class UIPay : UIBase<UIPay> { 

    // 產生序號碼
    private const int SERIAL_NUMBER = 6;
    private UIPayComponent mComponent;
    private TStageData mNowStage;
    private TShopData mNowShop;
    private TShopData mUnlockAll { get { return GameData.DShopData[199]; } }
    private int mIndex;

    //===================================================================================

    protected override void InitComponent() {

        mComponent = gameObject.GetComponent<UIPayComponent>();
        mComponent.ButtonSubmit.SetCallback(OnSubmit);
        mComponent.ButtonOK.SetCallback(OnOk);
        mComponent.ButtonCancel.SetCallback(OnCancel);
        for (int i = 0; i < mComponent.ToggleProducts.Length; i++) {
            mComponent.ToggleProducts[i].GetComponent<UIButton>().SetCallback(this, "OnProduct", i);
        }
        
        if (GameData.IsChinaVersion) {
            mComponent.ToggleProducts[2].gameObject.SetActive(true);
            mComponent.ToggleProducts[3].gameObject.SetActive(false);
        }
        else {
            mComponent.ToggleProducts[2].gameObject.SetActive(false);
            mComponent.ToggleProducts[3].gameObject.SetActive(true);
        }
    }
    protected override void InitData() {

        try {

            if (Platform.IsIOS) {

                List<string> products = new List<string>();
                for (int i = 0; i < GameData.ShopData.Length; i++) {
                    if (!String.IsNullOrEmpty(GameData.ShopData[i].ProductIDiOS)) {
                        products.Add(GameData.ShopData[i].ProductIDiOS);
                    }
                }

                if (products.Count > 0) {
                    string productIDs = JsonConvert.SerializeObject(products.ToArray());
                    Debug.Log(productIDs);
                }
            }
        }
        catch (Exception e) {
            Debug.Log(e.ToString());
        }
    }
    protected override void OnShow() {

        InitDefaultText(gameObject);
        initToggle();
        if (mNowShop != null) {
            mComponent.LabelPrice[0].text = mNowShop.PriceText;
        }
        mComponent.LabelSingleProductName.text = getGameTitle();
        mComponent.LabelPrice[1].text = mUnlockAll.PriceText;
        Invoke("showMask", 0.2f);
    }
    private void initToggle() {

        // Options and lines hidden on an earlier showing are shown again.
        mComponent.ToggleProducts[0].gameObject.SetActive(true);
        mComponent.ToggleProducts[1].gameObject.SetActive(true);
        for (int i = 0; i < mComponent.TransformLine.Length; i++) {
            mComponent.TransformLine[i].gameObject.SetActive(true);
        }
        if (mNowStage.Kind == 1) {
            mComponent.ToggleProducts[2].gameObject.SetActive(false);
            mComponent.ToggleProducts[3].gameObject.SetActive(false);
            // 只购买单个产品或购买解锁全部产品
            float unlock = 0f;
            HashSet<int> hasBuy = new HashSet<int>();
            for (int i = 0; i < GameData.StageData.Length; i++) {
                if (GameData.StageData[i].Kind == 1 &&
                    !GameData.GameRecord.CheckStageOpen(GameData.StageData[i].ID)) {
                    int productID = GameData.StageData[i].ProductID;
                    if (GameData.DShopData.ContainsKey(productID) && !hasBuy.Contains(productID)) {
                        hasBuy.Add(productID);
                        unlock += GameData.DShopData[productID].Price;
                    }
                }
            }

            if (unlock < this.mUnlockAll.Price) {
                mComponent.ToggleProducts[1].gameObject.SetActive(false);
                mComponent.ToggleProducts[0].Set(true, false);
                OnProduct(0);
                mComponent.WidgetBackground.bottomAnchor.target = mComponent.TransformLine[0];
                mComponent.TransformLine[0].gameObject.SetActive(false);
            }
            else {
                mComponent.ToggleProducts[1].Set(true, false);
                OnProduct(1);
                mComponent.WidgetBackground.bottomAnchor.target = mComponent.TransformLine[1];
                mComponent.TransformLine[1].gameObject.SetActive(false);
            }
        }
        else {
            mComponent.ToggleProducts[1].gameObject.SetActive(false);
            if (GameData.IsChinaVersion) {

                mComponent.ToggleProducts[2].gameObject.SetActive(true);
                mComponent.ToggleProducts[3].gameObject.SetActive(false);
                mComponent.ToggleProducts[2].Set(true, false);
                OnProduct(2);
                mComponent.WidgetBackground.bottomAnchor.target = mComponent.TransformLine[2];
            }
            else {

                mComponent.ToggleProducts[0].gameObject.SetActive(false);
                mComponent.ToggleProducts[2].gameObject.SetActive(false);
                mComponent.ToggleProducts[3].gameObject.SetActive(true);
                mComponent.ToggleProducts[3].Set(true, false);
                OnProduct(3);
                mComponent.WidgetBackground.bottomAnchor.target = mComponent.TransformLine[3];
                mComponent.TransformLine[3].gameObject.SetActive(false);
            }
        }
        mComponent.GridOptionGroup.Reposition();
    }
    public void OnResume() {

        if (mNowStage.Kind != 1 && !GameData.IsChinaVersion) {
        }
    }
    private void showMask() {
        mComponent.Mask.SetActive(true);
    }
    private string getGameTitle() {

        switch (mNowStage.Kind) {
            case 2:
                return string.Format("{0}:{1}", TextConst.S(2011), TextConst.S(mNowStage.Title));
            case 3:
                return string.Format("{0}:{1}", TextConst.S(2010), TextConst.S(mNowStage.Title));
            default:
                string title = string.Empty;
                if (mNowShop == null || mNowShop.UnlockMultiStage == null) {
                    title = TextConst.S(mNowStage.Title);
                }
                else {
                    if (mNowStage.ProductID != 0) {
                        for (int i = 0; i < mNowShop.UnlockMultiStage.Length; i++) {
                            int id = mNowShop.UnlockMultiStage[i];
                            if (GameData.DStageData.ContainsKey(id)) {
                                if (String.IsNullOrEmpty(title)) {
                                    title = TextConst.S(GameData.DStageData[id].Title);
                                }
                                else {
                                    title = string.Format("{0}, {1}", title, TextConst.S(GameData.DStageData[id].Title));
                                }
                            }
                        }
                    }
                }
                return title;
        }
    }
    public void OnProduct(int index) {

        mIndex = index;
        switch (index) {
            case 0:
                GameData.PurchasingProduct = mNowShop;
                break;
            case 1:
                GameData.PurchasingProduct = mUnlockAll;
                break;
        }
    }
    public void OnSubmit() {

        string key = mComponent.InputSerialNumber.value;
        if (String.IsNullOrEmpty(key)) {

            UIHint.Get.ShowHint(TextConst.S(1158), EHint.Warn);
            return;
        }
        if (key.Length != SERIAL_NUMBER) {

            UIHint.Get.ShowHint(TextConst.S(1159), EHint.Warn);
            return;
        }

        followWeChat(key);
    }
    public void OnOk() {

        if (mIndex == 0 || mIndex == 1) {

            if (Platform.IsEditor) {
                GameData.SendBuyProduct(string.Empty, string.Empty);
            }
            else {
                UIGames.Get.buyProductSG();
            }
        }
        else if (mIndex == 2) {

            openPackage("com.tencent.mm");
            Visible = false;
        }
    }
	public void OnCancel() {

		Visible = false;
	}
    public void ShowPay(TStageData data) {

        mNowStage = data;
        int shopID = mNowStage.ProductID;
        mNowShop = null;
        if (GameData.DShopData.ContainsKey(shopID)) {
            mNowShop = GameData.DShopData[shopID];
        }
        Visible = true;
    }
    private void followWeChat(string key) {

        WWWForm form = new WWWForm();
        form.AddField("GameKey", "YOUR_GAME_KEY");
        form.AddField("OpenID", GameData.OpenID);
        form.AddField("Key", key);

        NetworkMgr.Get.Command("followwechat", waitFollowWeChat, form);
    }
    private void waitFollowWeChat(bool ok, WWW www) {

        if (ok) {

            GameData.GameRecord = JsonConvertWrapper.DeserializeObject<TGameRecord>(www.text);
            UIGames.Get.SetButtonLock();
            Visible = false;
            UIHint.Get.ShowHint(TextConst.S(1150), EHint.Normal);
        }
        else if (www.text.Contains("Key error.")) {

            UIHint.Get.ShowHint(TextConst.S(1157), EHint.Warn);
        }
    }
    private string getPaymentChannel() {
#if PLATFORM_ANDROID
        return Platform.IsGoogle ? "GOOGLE_PLAY" : "AMAZON";
#elif PLATFORM_IOS
        return "APP_STORE";
#else
        return string.Empty;
#endif
    }
    private void openPackage(string pkgName) {

        using (AndroidJavaClass actUnityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject actObject = actUnityClass.GetStatic<AndroidJavaObject>("currentActivity"))
        using (AndroidJavaObject pm = actObject.Call<AndroidJavaObject>("getPackageManager"))
        using (AndroidJavaObject progIntent = pm.Call<AndroidJavaObject>("getLaunchIntentForPackage", pkgName))
        {
            if (progIntent != null)
            {
                actObject.Call("startActivity", progIntent);
            }
        }
    }
}
