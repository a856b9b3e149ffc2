using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// The text table: one row per id with a column per ELanguage name. An unknown id gives an empty
/// string.
/// </summary>
public static class TextConst
{
    private static readonly Dictionary<int, JObject> mTexts = new Dictionary<int, JObject>();

    public static void InitDefault()
    {
        Load((Resources.Load("Data/Text") as TextAsset).text);
    }

    public static void Load(string json)
    {
        mTexts.Clear();
        foreach (JObject row in JArray.Parse(json))
        {
            mTexts[(int)row["ID"]] = row;
        }
    }

    public static string S(int id)
    {
        JObject row;
        if (!mTexts.TryGetValue(id, out row))
        {
            return string.Empty;
        }
        return (string)row[GameData.Setting.Language.ToString()];
    }
}
