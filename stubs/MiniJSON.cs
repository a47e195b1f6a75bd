// Stand-in for MiniJSON: hands on to System.Text.Json. A JSON object comes back as Dictionary<string, object>
// whose values print as their text.
using System.Collections.Generic;
using System.Text.Json;

namespace MiniJSON
{
    public static class Json
    {
        public static string Serialize(object obj) => JsonSerializer.Serialize(obj);
        public static object Deserialize(string json) => JsonSerializer.Deserialize<Dictionary<string, object>>(json);
    }
}
