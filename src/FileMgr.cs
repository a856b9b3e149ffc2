/*
 * Loads the game's JSON data tables into GameData's arrays and lookups and into TextConst, picking
 * for each table either the copy built into Resources or a file downloaded earlier.
 * LoadServerDataVersion stores the server's version list. CheckServerDataVersion then queues every
 * table whose server version beats both local versions and downloads them one at a time through
 * NetworkMgr, saving each file and recording its version in PlayerPrefs. When the queue is empty
 * it reloads all tables and calls the caller's callback. mDownloads and mOnDone carry the state
 * between these asynchronous steps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// Loads the data tables into GameData and TextConst. A table downloaded from the server
/// (persistentDataPath/Data/Name.json, its version in PlayerPrefs "DataVersion_Name") is used while
/// it is newer than the built-in one in Resources/Data.
/// </summary>
public class FileMgr : ClassSingleton<FileMgr>
{
    private const string VERSION_KEY = "DataVersion_";

    /// <summary>
    /// Read once, from the "URL" field of the Resources/Settings JSON, when FileMgr is first
    /// touched.
    /// </summary>
    public static string URL = (string)JObject.Parse((Resources.Load("Settings") as TextAsset).text)["URL"];

    private Dictionary<string, int> mBuiltInVersions;
    private List<TDataVersion> mServerVersions;
    private List<TDataVersion> mDownloads;
    private EventDelegate.Callback mOnDone;

    public void LoadFileResource(EventDelegate.Callback onDone)
    {
        LoadTables();
        onDone();
    }

    public void LoadTables()
    {
        GameData.StageData = table<TStageData>("Stage");
        // ToDictionary throws on a repeated ID, so every table turned into a lookup needs unique
        // IDs.
        GameData.DStageData = GameData.StageData.ToDictionary(s => s.ID);
        GameData.ShopData = table<TShopData>("Shop");
        GameData.DShopData = GameData.ShopData.ToDictionary(s => s.ID);
        GameData.StageTabeData = table<TStageTabData>("StageTab");
        GameData.DVideoData = table<TVideoData>("Video").ToDictionary(v => v.ID);
        GameData.ChannelListData = table<TChannelData>("Channel");
        GameData.PaintSplatGoal = table<TPaintSplatGoal>("PaintSplatGoal");
        GameData.DRoundAndRoundData = table<TRoundAndRoundData>("RoundAndRound").ToDictionary(r => r.ID);
        TextConst.Load(readTable("Text"));
    }

    public void LoadServerDataVersion(string json)
    {
        mServerVersions = JsonConvertWrapper.DeserializeObject<List<TDataVersion>>(json);
    }

    public void CheckServerDataVersion(EventDelegate.Callback onDone)
    {
        mOnDone = onDone;
        // LoadServerDataVersion must have run first, or mServerVersions is null. Example: with
        // server 5, downloaded 3 and built-in 4, the larger local version is 4 and 5 > 4, so the
        // table is queued; with server 4 it is skipped.
        mDownloads = mServerVersions.FindAll(v => v.Version > Math.Max(downloadedVersion(v.FileName), builtInVersion(v.FileName)));
        downloadNext();
    }

    private void downloadNext()
    {
        // The queue is empty either from the start or after the last file, and both cases reload
        // all tables and then call the stored callback, so it runs even when nothing was
        // downloaded.
        if (mDownloads.Count == 0)
        {
            LoadFileResource(mOnDone);
            return;
        }

        WWWForm form = new WWWForm();
        form.AddField("FileName", mDownloads[0].FileName);
        NetworkMgr.Get.Command("datafile", waitDataFile, form);
    }

    private void waitDataFile(bool ok, WWW www)
    {
        // Only one request is in flight at a time, so the head of the queue is the file this reply
        // answers.
        TDataVersion version = mDownloads[0];
        mDownloads.RemoveAt(0);
        // A failed file is dropped without a retry and its version is not recorded, so the older
        // copy stays in use and the next check queues it again.
        if (ok)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(dataPath(version.FileName)));
            File.WriteAllText(dataPath(version.FileName), www.text);
            // The version is recorded only after the file write returns, so a saved version always
            // has a file written for it.
            PlayerPrefs.SetInt(VERSION_KEY + version.FileName, version.Version);
        }
        downloadNext();
    }

    private T[] table<T>(string name)
    {
        return JsonConvertWrapper.DeserializeObject<T[]>(readTable(name));
    }

    private string readTable(string name)
    {
        // Equal versions favour the built-in copy. A table never downloaded reads 0 from
        // PlayerPrefs and so uses the built-in copy.
        if (downloadedVersion(name) > builtInVersion(name))
        {
            return File.ReadAllText(dataPath(name));
        }
        return builtIn(name);
    }

    private int downloadedVersion(string name)
    {
        return PlayerPrefs.GetInt(VERSION_KEY + name, 0);
    }

    private int builtInVersion(string name)
    {
        if (mBuiltInVersions == null)
        {
            // The built-in version list is parsed once and then reused.
            mBuiltInVersions = JsonConvertWrapper.DeserializeObject<TDataVersion[]>(builtIn("DataVersion")).ToDictionary(v => v.FileName, v => v.Version);
        }
        int version;
        // A name missing from the built-in list leaves version at 0.
        mBuiltInVersions.TryGetValue(name, out version);
        return version;
    }

    private static string builtIn(string name)
    {
        return (Resources.Load("Data/" + name) as TextAsset).text;
    }

    private static string dataPath(string name)
    {
        // Example: the name "Stage" gives persistentDataPath/Data/Stage.json.
        return Path.Combine(Application.persistentDataPath, "Data", name + ".json");
    }
}
