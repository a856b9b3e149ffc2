/*
 * Forwards generic deserialization straight to Newtonsoft.Json's JsonConvert.DeserializeObject.
 */
using Newtonsoft.Json;

public static class JsonConvertWrapper
{
    public static T DeserializeObject<T>(string json)
    {
        return JsonConvert.DeserializeObject<T>(json);
    }
}
