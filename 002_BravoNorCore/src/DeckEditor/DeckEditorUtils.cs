/*
 * Decides which cards a deck may hold through three nested checks: any-deck rules first, then a
 * faction match, then an overlap with the hero's colors.
 */
using System.Collections.Generic;
using BravoNor.Core.Data;
using BravoNor.Core.Utilities;
using BravoNor.Engine;

namespace BravoNor.Core.DeckEditor
{
    public static class DeckEditorUtils
    {
        // Cards from these sets are ignored completely
        private static readonly List<string> IgnoredSets = new List<string>
        {
            "Token",
            "Cheats",
            "cheats",
            "Blank"
        };
        
        /// <summary>
        /// Color values combine as bits, and one shared bit is enough. For example, hero colors
        /// 0b011 with card color 0b010 pass, while card color 0b100 ANDs to 0 and fails.
        /// </summary>
        public static bool IsCardAllowedInMainDeck(HeroConfig hero, CardData card)
        {
            return IsCardAllowedForFaction(hero.Faction, card)
                   && 0 != (hero.Colors & card.Color);
        }

        public static bool IsCardAllowedForFaction(FactionType faction, CardData card)
        {
            return IsCardAllowedInAnyDeck(card)
                   && faction == card.Faction;
        }

        /// <summary>
        /// The set name is matched with case-sensitive string equality, which is why both spellings
        /// of the cheats set are listed.
        /// </summary>
        public static bool IsCardAllowedInAnyDeck(CardData card)
        {
            return card.Usable
                   && !card.IsPower
                   && !IgnoredSets.Contains(card.Set);
        }
    }
}
