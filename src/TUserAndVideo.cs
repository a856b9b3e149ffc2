/*
 * Keeps per-video download records in memory, loading them from a JSON file when constructed and
 * writing all of them back on Save. GetUserData creates a missing record on demand, taking its
 * file name from the video table.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The player's video records by video id, kept in persistentDataPath/UserVideo.json.
/// </summary>
public class TUserAndVideo
{
    private Dictionary<int, TUserData> mRecords = new Dictionary<int, TUserData>();

    public TUserAndVideo()
    {
        if (File.Exists(filePath))
        {
            mRecords = JsonConvertWrapper.DeserializeObject<Dictionary<int, TUserData>>(File.ReadAllText(filePath));
        }
    }

    private static string filePath
    {
        get
        {
            return Path.Combine(Application.persistentDataPath, "UserVideo.json");
        }
    }

    public TUserData GetUserData(int id)
    {
        if (!mRecords.ContainsKey(id))
        {
            // The id must be in GameData.DVideoData or the lookup throws. A new record exists only
            // in memory until Save is called.
            mRecords.Add(id, new TUserData { FileName = GameData.DVideoData[id].FileName });
        }
        return mRecords[id];
    }

    public void Save()
    {
        File.WriteAllText(filePath, JsonConvert.SerializeObject(mRecords));
    }
}
