/*
 * JSON text to and from the Hashtable/ArrayList model used by the Draper and GATS clients: objects
 * decode to Hashtable, arrays to ArrayList, numbers to double. JsonDecode returns null for text that
 * is not JSON.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.Json;

namespace LanroNix.Utilities
{
    public static class JSON
    {
        public static object JsonDecode(string json)
        {
            try
            {
                // A null argument is parsed as empty text, which also fails and returns null. The
                // using frees the document's buffers, which is why Decode copies everything into
                // Hashtable and ArrayList before returning.
                using (JsonDocument doc = JsonDocument.Parse(json ?? string.Empty))
                {
                    return Decode(doc.RootElement);
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public static string JsonEncode(object json)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // The writer must be disposed, and so flushed, before the stream is read; calling
                // ToArray inside this block could return incomplete output.
                using (Utf8JsonWriter writer = new Utf8JsonWriter(stream))
                {
                    Encode(writer, json);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        private static object Decode(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    Hashtable table = new Hashtable();
                    foreach (JsonProperty property in element.EnumerateObject())
                    {
                        // A repeated property name keeps its last value, since the table is
                        // indexed, not added to.
                        table[property.Name] = Decode(property.Value);
                    }
                    return table;
                case JsonValueKind.Array:
                    ArrayList list = new ArrayList();
                    foreach (JsonElement item in element.EnumerateArray())
                    {
                        list.Add(Decode(item));
                    }
                    return list;
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    // Every number becomes a double, integers too: 3 decodes to 3.0, so callers
                    // must convert before treating it as an int.
                    return element.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                // JSON null and any other kind decode to null, so in the table a null value and a
                // missing key both read as null.
                default:
                    return null;
            }
        }

        private static void Encode(Utf8JsonWriter writer, object value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
            }
            else if (value is string || value is char)
            {
                // Strings and chars are tested before IEnumerable because a string enumerates as
                // chars and would otherwise be written as an array.
                writer.WriteStringValue(value.ToString());
            }
            else if (value is bool)
            {
                writer.WriteBooleanValue((bool)value);
            }
            else if (value is IDictionary)
            {
                // Dictionaries must be tested before IEnumerable, since a Hashtable is also
                // enumerable. Keys are written through ToString, in the dictionary's own
                // enumeration order.
                writer.WriteStartObject();
                foreach (DictionaryEntry entry in (IDictionary)value)
                {
                    writer.WritePropertyName(entry.Key.ToString());
                    Encode(writer, entry.Value);
                }
                writer.WriteEndObject();
            }
            else if (value is IEnumerable)
            {
                writer.WriteStartArray();
                foreach (object item in (IEnumerable)value)
                {
                    Encode(writer, item);
                }
                writer.WriteEndArray();
            }
            else
            {
                writer.WriteNumberValue(Convert.ToDouble(value));
            }
        }
    }
}
