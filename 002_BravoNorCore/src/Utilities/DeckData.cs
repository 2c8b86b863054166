/*
 * Holds a deck's name and two lists of card ids, one for the main deck and one for superpower
 * overrides.
 */
using System.Collections.Generic;

namespace BravoNor.Core.Utilities
{
    public class DeckData
    {
        /// <summary>
        /// Starts empty rather than null.
        /// </summary>
        public string DeckName = string.Empty;
        /// <summary>
        /// Readonly only pins each list reference; callers can still add and remove ids.
        /// </summary>
        public readonly List<int> MainDeckCardIds = new List<int>();
        public readonly List<int> SuperpowerOverrideCardIds = new List<int>();
    }
}
