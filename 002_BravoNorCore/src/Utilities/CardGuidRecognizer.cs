/*
 * Finds GUID-shaped text with one case-insensitive pattern: eight hex digits, three hyphenated
 * groups of four, then a group of twelve.
 */
using System;
using System.Text.RegularExpressions;

namespace BravoNor.Core.Utilities
{
    public class CardGuidRecognizer
    {
        private const string GUID_PATTERN = "[A-F0-9]{8}(?:-[A-F0-9]{4}){3}-[A-F0-9]{12}";

        public bool ContainsGuid(string text)
        {
            return Regex.IsMatch(text, GUID_PATTERN, RegexOptions.IgnoreCase);
        }

        public string GetGuid(string text)
        {
            var match = Regex.Match(text, GUID_PATTERN, RegexOptions.IgnoreCase);
            // With no match, Value is empty and this throws. Otherwise the first match is returned
            // lowercased, whatever its case in the text.
            if (string.IsNullOrEmpty(match.Value))
            {
                throw new ArgumentException("text does not contain a guid.");
            }
            return match.Value.ToLowerInvariant();
        }
    }
}
