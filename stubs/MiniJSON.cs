// Stand-in for the MiniJSON helpers, handed on to System.Text.Json. Deserialize gives dictionaries,
// lists, strings, long or double numbers, bools and nulls, and null for empty or malformed text.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace MiniJSON
{
    public static class Json
    {
        public static string Serialize(object obj) { return JsonSerializer.Serialize(obj); }

        public static object Deserialize(string json)
        {
            try
            {
                using (JsonDocument document = JsonDocument.Parse(json))
                    return ToObject(document.RootElement);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        static object ToObject(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object: return element.EnumerateObject().ToDictionary(property => property.Name, property => ToObject(property.Value));
                case JsonValueKind.Array: return element.EnumerateArray().Select(ToObject).ToList();
                case JsonValueKind.String: return element.GetString();
                case JsonValueKind.Number: return element.TryGetInt64(out long number) ? number : (object)element.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }
    }
}
