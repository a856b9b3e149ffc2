using UnityEngine;

/// <summary>
/// Sends play events to the game's server.
/// </summary>
public class Statistic : ClassSingleton<Statistic>
{
    public void LogEvent(int type, string value, int extra = 0)
    {
        WWWForm form = new WWWForm();
        form.AddField("OpenID", GameData.OpenID);
        form.AddField("Type", type);
        form.AddField("Value", value);
        form.AddField("Extra", extra);
        NetworkMgr.Get.Command("logevent", (ok, www) => { }, form);
    }
}
