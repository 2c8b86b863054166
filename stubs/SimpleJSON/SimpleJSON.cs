// Stand-in for the SimpleJSON library (replaces its JSON.Parse / JSONNode / JSONArray / JSONClass), over System.Text.Json.
// The 003 part ships only SimpleJSON.JSONBinaryTag; this supplies the parser and node types.
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;

namespace SimpleJSON
{
    public class JSONNode
    {
        public virtual string Value { get; set; }

        /// <summary>
        /// ToString returns the raw value here, which is null for arrays and objects, whereas
        /// SimpleJSON's ToString gives the node as JSON text.
        /// </summary>
        public override string ToString()
        {
            return Value;
        }
    }

    public class JSONData : JSONNode
    {
        public JSONData(string value)
        {
            Value = value;
        }
    }

    public class JSONArray : JSONNode
    {
        private readonly List<JSONNode> list = new List<JSONNode>();

        public IEnumerable<JSONNode> Children { get { return list; } }

        public void Add(JSONNode item)
        {
            list.Add(item);
        }
    }

    public class JSONClass : JSONNode, IEnumerable<KeyValuePair<string, JSONNode>>
    {
        private readonly Dictionary<string, JSONNode> dict = new Dictionary<string, JSONNode>();

        public void Add(string key, JSONNode item)
        {
            dict[key] = item;
        }

        public IEnumerator<KeyValuePair<string, JSONNode>> GetEnumerator() { return dict.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return dict.GetEnumerator(); }
    }

    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            if (string.IsNullOrWhiteSpace(aJSON))
            {
                return null;
            }
            using (JsonDocument doc = JsonDocument.Parse(aJSON))
            {
                return Convert(doc.RootElement);
            }
        }

        private static JSONNode Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    JSONClass obj = new JSONClass();
                    foreach (JsonProperty p in e.EnumerateObject())
                    {
                        obj.Add(p.Name, Convert(p.Value));
                    }
                    return obj;
                case JsonValueKind.Array:
                    JSONArray arr = new JSONArray();
                    foreach (JsonElement item in e.EnumerateArray())
                    {
                        arr.Add(Convert(item));
                    }
                    return arr;
                case JsonValueKind.String:
                    return new JSONData(e.GetString());
                case JsonValueKind.Null:
                    return new JSONData(null);
                default:
                    return new JSONData(e.GetRawText());
            }
        }
    }
}
