/*
 * Checks a deck against the editor's rules and reports the first failure as a DeckValidity value.
 * The deck size is tested first against the required count. Next, each card's eligibility for the
 * hero is checked through DeckEditorUtils. Last, the deck's per-card counts are compared with the
 * player's owned counts. Hero and card data come from the injected services, so both must be set
 * before use.
 */
using System.Collections.Generic;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Data;

namespace BravoNor.Core.DeckEditor
{
    public class DeckEditorDeckValidator
    {
        [Inject]
        public HeroDataService HeroDataService { private get; set; }

        [Inject]
        public CardDataProvider CardDataProvider { private get; set; }
        
        /// <summary>
        /// Returns at the first failure, so only one reason is reported. For example, take
        /// requiredCardCount 40 and a 40-card deck holding three copies of card 1001, where every
        /// card passes the hero check. An inventory that owns only two copies of 1001 then gives
        /// PlayerDoesntOwnCards.
        /// </summary>
        public virtual DeckValidity GetValidityOfDeck(string heroId, DeckData deck, int requiredCardCount, PlayerInventory localPlayerInventory)
        {
            var numberOfCardsInDeck = deck.MainDeckCardIds.Count;
            // An empty deck reports DeckIsEmpty before the size comparisons run, even when
            // requiredCardCount is 0.
            if (numberOfCardsInDeck == 0)
            {
                return DeckValidity.DeckIsEmpty;
            }

            if (numberOfCardsInDeck < requiredCardCount)
            {
                return DeckValidity.TooFewCards;
            }

            if (numberOfCardsInDeck > requiredCardCount)
            {
                return DeckValidity.TooManyCards;
            }

            var heroConfig = HeroDataService.GetHero(heroId);
            var cardCounts = new Dictionary<int, int>();
            for (int i = 0; i < deck.MainDeckCardIds.Count; i++)
            {
                var cardId = deck.MainDeckCardIds[i];
                if (!DeckEditorUtils.IsCardAllowedInMainDeck(heroConfig, CardDataProvider.GetCardData(cardId)))
                {
                    return DeckValidity.InvalidCardsForHero;
                }

                // Count each instance of a card-in-deck
                if (cardCounts.ContainsKey(cardId))
                {
                    cardCounts[cardId]++;
                }
                else
                {
                    cardCounts[cardId] = 1;
                }
            }

            // Compare card counts in deck to card counts in player inventory
            foreach (var kvp in cardCounts)
            {
                var cardId = kvp.Key;
                var cardCount = kvp.Value;
                // Totals are compared once per card id. A card missing from the inventory and one
                // owned in too few copies both give PlayerDoesntOwnCards.
                if (!localPlayerInventory.Cards.ContainsKey(cardId) || localPlayerInventory.Cards[cardId] < cardCount)
                {
                    return DeckValidity.PlayerDoesntOwnCards;
                }
            }

            return DeckValidity.Valid;
        }
        
        public enum DeckValidity
        {
            Valid,
            DeckIsEmpty,
            TooFewCards,
            TooManyCards,
            InvalidCardsForHero,
            PlayerDoesntOwnCards
        }
    }
}
