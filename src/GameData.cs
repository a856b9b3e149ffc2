/*
 * Keeps the game's shared state in static fields: settings, tutorial flags and last scene from
 * PlayerPrefs, the loaded data tables, and the player's server record. InitGameSetting rebuilds
 * the saved parts from PlayerPrefs, resets the record, reloads video records and reloads the
 * tables through FileMgr. SendBuyProduct posts an order for PurchasingProduct, and a successful
 * reply replaces GameRecord, refreshes the games screen's locks if it is open, and closes the pay
 * screen.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SG;
using UnityEngine;

/// <summary>
/// The game's runtime data: settings and the last scene kept in PlayerPrefs, the data tables, and
/// the player's record, which is an empty one until the server's arrives.
/// </summary>
public static class GameData
{
    /// <summary>
    /// The tutorial flags are saved under UITutorialFlag0 up to UITutorialFlag2.
    /// </summary>
    private const int TUTORIAL_FLAGS = 3;

    public static TSetting Setting = new TSetting();
    public static List<bool> UITutorialFlag = new List<bool>();
    public static TLastScene LastScene = new TLastScene(true);
    public static TGameRecord GameRecord = new TGameRecord();
    public static TUserAndVideo UserAndVideo;
    public static string OpenID = string.Empty;
    public static float PlayingSecond;
    public static TShopData PurchasingProduct;

    public static TStageData[] StageData;
    public static Dictionary<int, TStageData> DStageData;
    public static TShopData[] ShopData;
    public static Dictionary<int, TShopData> DShopData;
    public static TStageTabData[] StageTabeData;
    public static Dictionary<int, TVideoData> DVideoData;
    public static TChannelData[] ChannelListData;
    public static TPaintSplatGoal[] PaintSplatGoal;
    public static Dictionary<int, TRoundAndRoundData> DRoundAndRoundData;

    static GameData()
    {
        // The static constructor reads IsChinaVersion from Resources/Settings and writes it
        // through the property into SGSDKData, so the SDK's flag is set as soon as GameData is
        // first used.
        IsChinaVersion = (bool)JObject.Parse((Resources.Load("Settings") as TextAsset).text)["IsChinaVersion"];
    }

    /// <summary>
    /// One setting, carried by the SDK's data as well.
    /// </summary>
    public static bool IsChinaVersion
    {
        get
        {
            return SGSDKData.IsChinaVersion;
        }
        set
        {
            SGSDKData.IsChinaVersion = value;
        }
    }

    public static int PlayingStageID
    {
        get
        {
            return LastScene.StageID;
        }
    }

    public static void InitGameSetting()
    {
        // A missing PlayerPrefs key reads as 0 or "", so a first run gets every channel unmuted,
        // language 0 (English) and an empty token.
        Setting = new TSetting
        {
            MuteMusic = PlayerPrefs.GetInt(ESave.MuteMusic.ToString()) == 1,
            MuteSound = PlayerPrefs.GetInt(ESave.MuteSound.ToString()) == 1,
            MuteVoice = PlayerPrefs.GetInt(ESave.MuteVoice.ToString()) == 1,
            Language = (ELanguage)PlayerPrefs.GetInt(ESave.Language.ToString()),
            Token = PlayerPrefs.GetString(ESave.Token.ToString())
        };

        UITutorialFlag = new List<bool>();
        for (int i = 0; i < TUTORIAL_FLAGS; i++)
        {
            // Example: i = 1 reads the key "UITutorialFlag1".
            UITutorialFlag.Add(PlayerPrefs.GetInt(ESave.UITutorialFlag.ToString() + i) == 1);
        }

        string lastScene = PlayerPrefs.GetString(ESave.LastScene.ToString());
        // With no saved scene, LastScene starts as a video scene with StageID 0.
        LastScene = lastScene == string.Empty ? new TLastScene(true) : JsonConvertWrapper.DeserializeObject<TLastScene>(lastScene);

        GameRecord = new TGameRecord();
        UserAndVideo = new TUserAndVideo();
        FileMgr.Get.LoadTables();
    }

    public static void SaveToken()
    {
        PlayerPrefs.SetString(ESave.Token.ToString(), Setting.Token);
    }

    public static void SaveLastScene()
    {
        // Saved as JSON, the same form InitGameSetting reads back.
        PlayerPrefs.SetString(ESave.LastScene.ToString(), JsonConvert.SerializeObject(LastScene));
    }

    public static void SetGold(int value)
    {
        GameRecord.Gold = value;
    }

    /// <summary>
    /// True when every video in videoIds has been watched; false when there are none.
    /// </summary>
    public static bool CheckVideoFlag(ref int[] videoIds)
    {
        if (videoIds == null || videoIds.Length == 0)
        {
            return false;
        }
        // Example: ids {3, 5} with only video 3 in the record return false when the loop reaches
        // 5.
        foreach (int id in videoIds)
        {
            if (!GameRecord.Videos.ContainsKey(id))
            {
                return false;
            }
        }
        return true;
    }

    public static void SendBuyProduct(string orderId, string receipt)
    {
        WWWForm form = new WWWForm();
        form.AddField("OpenID", OpenID);
        form.AddField("OrderID", orderId);
        form.AddField("Receipt", receipt);
        // PurchasingProduct must be set before this call, since its ID is sent as ShopID.
        form.AddField("ShopID", PurchasingProduct.ID);
        NetworkMgr.Get.Command("buyproduct", waitBuyProduct, form);
    }

    private static void waitBuyProduct(bool ok, WWW www)
    {
        // On a failed request nothing changes and the pay screen stays open.
        if (ok)
        {
            GameRecord = JsonConvertWrapper.DeserializeObject<TGameRecord>(www.text);
            // The check is needed because calling UIGames.Get alone would create the screen
            // hidden.
            if (UIGames.Visible)
            {
                UIGames.Get.SetButtonLock();
            }
            UIPay.Visible = false;
        }
    }
}
