// Stand-in for the MiniJSON single-file JSON library, written from this project's callers; replaces MiniJSON.Json.
// Malformed text gives null (callers test for it). Objects become Dictionary<string, object>, arrays List<object>, whole numbers boxed int (long if too big), fractions double.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace MiniJSON
{
    public static class Json
    {
        public static object Deserialize(string json)
        {
            if (json == null)
            {
                return null;
            }
            var parser = new Parser(json);
            try
            {
                object result = parser.ParseValue();
                parser.SkipWhitespace();
                return parser.Position == json.Length ? result : null;
            }
            catch (FormatException)
            {
                return null;
            }
        }

        public static string Serialize(object obj)
        {
            var builder = new StringBuilder();
            SerializeValue(obj, builder);
            return builder.ToString();
        }

        private class Parser
        {
            private readonly string Json;
            public int Position;

            public Parser(string json)
            {
                Json = json;
            }

            public void SkipWhitespace()
            {
                while (Position < Json.Length && char.IsWhiteSpace(Json[Position]))
                {
                    Position++;
                }
            }

            private char Next()
            {
                SkipWhitespace();
                if (Position >= Json.Length)
                {
                    throw new FormatException("Unexpected end of JSON");
                }
                return Json[Position];
            }

            private void Expect(char c)
            {
                if (Next() != c)
                {
                    throw new FormatException("Expected '" + c + "' at " + Position);
                }
                Position++;
            }

            public object ParseValue()
            {
                char c = Next();
                switch (c)
                {
                    case '{':
                        return ParseObject();
                    case '[':
                        return ParseArray();
                    case '"':
                        return ParseString();
                    case 't':
                        return ParseWord("true", true);
                    case 'f':
                        return ParseWord("false", false);
                    case 'n':
                        return ParseWord("null", null);
                    default:
                        return ParseNumber();
                }
            }

            private object ParseWord(string word, object value)
            {
                if (string.CompareOrdinal(Json, Position, word, 0, word.Length) != 0)
                {
                    throw new FormatException("Unexpected token at " + Position);
                }
                Position += word.Length;
                return value;
            }

            private Dictionary<string, object> ParseObject()
            {
                var result = new Dictionary<string, object>();
                Position++;
                if (Next() == '}')
                {
                    Position++;
                    return result;
                }
                while (true)
                {
                    if (Next() != '"')
                    {
                        throw new FormatException("Expected a key at " + Position);
                    }
                    string key = ParseString();
                    Expect(':');
                    result[key] = ParseValue();
                    if (Next() == ',')
                    {
                        Position++;
                        continue;
                    }
                    Expect('}');
                    return result;
                }
            }

            private List<object> ParseArray()
            {
                var result = new List<object>();
                Position++;
                if (Next() == ']')
                {
                    Position++;
                    return result;
                }
                while (true)
                {
                    result.Add(ParseValue());
                    if (Next() == ',')
                    {
                        Position++;
                        continue;
                    }
                    Expect(']');
                    return result;
                }
            }

            private string ParseString()
            {
                var builder = new StringBuilder();
                Position++;
                while (true)
                {
                    if (Position >= Json.Length)
                    {
                        throw new FormatException("Unterminated string");
                    }
                    char c = Json[Position++];
                    if (c == '"')
                    {
                        return builder.ToString();
                    }
                    if (c != '\\')
                    {
                        builder.Append(c);
                        continue;
                    }
                    if (Position >= Json.Length)
                    {
                        throw new FormatException("Unterminated string");
                    }
                    c = Json[Position++];
                    switch (c)
                    {
                        case 'b': builder.Append('\b'); break;
                        case 'f': builder.Append('\f'); break;
                        case 'n': builder.Append('\n'); break;
                        case 'r': builder.Append('\r'); break;
                        case 't': builder.Append('\t'); break;
                        case 'u':
                            if (Position + 4 > Json.Length)
                            {
                                throw new FormatException("Short \\u escape");
                            }
                            builder.Append((char)int.Parse(Json.Substring(Position, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                            Position += 4;
                            break;
                        default: builder.Append(c); break;
                    }
                }
            }

            private object ParseNumber()
            {
                int start = Position;
                while (Position < Json.Length && "+-0123456789.eE".IndexOf(Json[Position]) >= 0)
                {
                    Position++;
                }
                string number = Json.Substring(start, Position - start);
                if (number.Length == 0)
                {
                    throw new FormatException("Unexpected character '" + Json[start] + "' at " + start);
                }
                if (number.IndexOfAny(new[] { '.', 'e', 'E' }) < 0)
                {
                    if (int.TryParse(number, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i))
                    {
                        return i;
                    }
                    if (long.TryParse(number, NumberStyles.Integer, CultureInfo.InvariantCulture, out long l))
                    {
                        return l;
                    }
                }
                return double.Parse(number, NumberStyles.Float, CultureInfo.InvariantCulture);
            }
        }

        private static void SerializeValue(object value, StringBuilder builder)
        {
            switch (value)
            {
                case null:
                    builder.Append("null");
                    break;
                case string s:
                    SerializeString(s, builder);
                    break;
                case char c:
                    SerializeString(c.ToString(), builder);
                    break;
                case bool b:
                    builder.Append(b ? "true" : "false");
                    break;
                case Enum e:
                    builder.Append(Convert.ToInt64(e, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
                    break;
                case float f:
                    builder.Append(f.ToString("R", CultureInfo.InvariantCulture));
                    break;
                case double d:
                    builder.Append(d.ToString("R", CultureInfo.InvariantCulture));
                    break;
                case IDictionary dictionary:
                    builder.Append('{');
                    bool first = true;
                    foreach (DictionaryEntry entry in dictionary)
                    {
                        if (!first)
                        {
                            builder.Append(',');
                        }
                        first = false;
                        SerializeString(entry.Key.ToString(), builder);
                        builder.Append(':');
                        SerializeValue(entry.Value, builder);
                    }
                    builder.Append('}');
                    break;
                case IList list:
                    builder.Append('[');
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (i > 0)
                        {
                            builder.Append(',');
                        }
                        SerializeValue(list[i], builder);
                    }
                    builder.Append(']');
                    break;
                case IConvertible number when number is sbyte || number is byte || number is short || number is ushort
                    || number is int || number is uint || number is long || number is ulong || number is decimal:
                    builder.Append(number.ToString(CultureInfo.InvariantCulture));
                    break;
                default:
                    SerializeString(value.ToString(), builder);
                    break;
            }
        }

        private static void SerializeString(string s, StringBuilder builder)
        {
            builder.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': builder.Append("\\\""); break;
                    case '\\': builder.Append("\\\\"); break;
                    case '\b': builder.Append("\\b"); break;
                    case '\f': builder.Append("\\f"); break;
                    case '\n': builder.Append("\\n"); break;
                    case '\r': builder.Append("\\r"); break;
                    case '\t': builder.Append("\\t"); break;
                    default:
                        if (c < ' ')
                        {
                            builder.Append("\\u").Append(((int)c).ToString("x4"));
                        }
                        else
                        {
                            builder.Append(c);
                        }
                        break;
                }
            }
            builder.Append('"');
        }
    }
}
