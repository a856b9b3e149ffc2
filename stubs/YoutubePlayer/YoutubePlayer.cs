// Stand-in for the video-site player helper: a video's URL on the game's server stand-in.
using Newtonsoft.Json.Linq;
using UnityEngine;

public class YoutubePlayer
{
    public static string Host;

    public string RequestVideo(string videoId, int quality)
    {
        string host = Host ?? (string)JObject.Parse(((TextAsset)Resources.Load("Settings")).text)["URL"];
        return host + "video/" + videoId + ".mp4?quality=" + quality;
    }
}
