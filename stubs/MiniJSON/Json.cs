// Stand-in for the small JSON helper the game calls: objects become dictionaries, arrays lists; the JSON package does the work.
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MiniJSON
{
    public static class Json
    {
        public static object Deserialize(string json)
        {
            // Malformed or null input throws here, whereas MiniJSON returns null.
            return Plain(JsonConvert.DeserializeObject<JToken>(json, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None }));
        }

        public static string Serialize(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        private static object Plain(JToken token)
        {
            if (token is JObject obj)
            {
                Dictionary<string, object> dict = new Dictionary<string, object>();
                foreach (JProperty p in obj.Properties())
                {
                    dict[p.Name] = Plain(p.Value);
                }
                return dict;
            }
            if (token is JArray array)
            {
                List<object> list = new List<object>();
                foreach (JToken item in array)
                {
                    list.Add(Plain(item));
                }
                return list;
            }
            return (token as JValue)?.Value;
        }
    }
}
