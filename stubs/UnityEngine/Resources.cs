// Stand-in for Unity's Resources and asset types: loads files from the Resources folder next to the program.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> sCache = new Dictionary<string, Object>();

        public static string Root
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
        }

        public static Object Load(string path)
        {
            if (sCache.TryGetValue(path, out Object cached))
            {
                return cached;
            }
            string file = Path.Combine(Root, path);
            Object asset = null;
            if (File.Exists(file + ".prefab"))
            {
                asset = Prefab.Template(path, File.ReadAllText(file + ".prefab"));
            }
            else if (File.Exists(file + ".json") || File.Exists(file + ".txt"))
            {
                asset = new TextAsset { text = File.ReadAllText(File.Exists(file + ".json") ? file + ".json" : file + ".txt") };
            }
            else if (File.Exists(file + ".wav"))
            {
                asset = new AudioClip { length = wavLength(File.ReadAllBytes(file + ".wav")) };
            }
            else if (File.Exists(file + ".png"))
            {
                asset = new Texture2D();
            }
            if (asset != null)
            {
                asset.name = Path.GetFileName(path);
                sCache[path] = asset;
            }
            return asset;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation();
        }

        static float wavLength(byte[] data)
        {
            int byteRate = BitConverter.ToInt32(data, 28);
            for (int i = 12; i + 8 <= data.Length; i += 8 + BitConverter.ToInt32(data, i + 4))
            {
                if (data[i] == 'd' && data[i + 1] == 'a' && data[i + 2] == 't' && data[i + 3] == 'a')
                {
                    return (float)BitConverter.ToInt32(data, i + 4) / byteRate;
                }
            }
            return 0f;
        }
    }
}
