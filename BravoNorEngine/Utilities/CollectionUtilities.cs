/*
 * Turns lists and dictionaries into readable strings, writing a null collection as the word null.
 */
using System.Collections.Generic;

namespace BravoNor.Engine.Utilities
{
    public static class ListUtilities
    {
        public static string ListToString<T>(List<T> list)
        {
            // The list [1, 2] gives "[1, 2]", and an empty list gives "[]".
            return list == null ? "null" : "[" + string.Join(", ", list) + "]";
        }
    }

    public static class DictionaryUtilities
    {
        public static string DictionaryToString<TKey, TValue>(Dictionary<TKey, TValue> dictionary)
        {
            if (dictionary == null)
            {
                return "null";
            }
            var entries = new List<string>();
            foreach (KeyValuePair<TKey, TValue> pair in dictionary)
            {
                // Each pair prints as key: value in enumeration order, for example {a: 1, b: 2}.
                entries.Add(pair.Key + ": " + pair.Value);
            }
            return "{" + string.Join(", ", entries) + "}";
        }
    }
}
