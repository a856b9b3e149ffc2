using UnityEngine;

/// <summary>
/// Sends play events to the game's server while the network is up.
/// </summary>
public class Statistic
{
    public static Statistic Get { get; } = new Statistic();

    public void LogEvent(int type, string value, int extra = 0)
    {
        if (!NetworkMgr.Get.CheckNetwork())
        {
            return;
        }

        WWWForm form = new WWWForm();
        form.AddField("OpenID", GameData.OpenID);
        form.AddField("Type", type);
        form.AddField("Value", value);
        form.AddField("Extra", extra);
        NetworkMgr.Get.Command("logevent", (ok, www) => { }, form);
    }
}
