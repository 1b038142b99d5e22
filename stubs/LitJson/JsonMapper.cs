// Stand-in for LitJson, which is not served: JsonMapper hands on to System.Text.Json, public fields included.
using System.Text.Json;

namespace LitJson
{
    public static class JsonMapper
    {
        private static JsonSerializerOptions sOptions = new JsonSerializerOptions { IncludeFields = true };

        public static T ToObject<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, sOptions);
        }

        public static string ToJson(object obj)
        {
            // A null obj throws here, unlike LitJson, which writes null.
            return JsonSerializer.Serialize(obj, obj.GetType(), sOptions);
        }
    }
}
