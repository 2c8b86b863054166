/*
 * Picks a random card GUID from the card data whose Tags contain a subset name. When a lane is
 * given and that lane has WaterTerrain, the pick is limited to aquatic cards. Both FindCard
 * overloads build criteria, filter all cards into a pooled list and pick a random index with
 * MtRandom. They turn the chosen card into a GUID through CardDataProvider and return the list to
 * the pool. They return -1 when no card matches.
 */
using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
    /// <summary>
    /// Filter for card data: a card must carry the Subset tag and, if MustBeAquatic is set, be
    /// aquatic.
    /// </summary>
    public struct CardDataCriteria
    {
        public string Subset;
        public bool MustBeAquatic;

        public bool Matches(CardData card)
        {
            // A card with no Tags never matches, whatever the subset.
            if (card.Tags == null || !card.Tags.Contains(Subset))
            {
                return false;
            }

            // MustBeAquatic only excludes non-aquatic cards. When it is false, aquatic cards still
            // match.
            if (MustBeAquatic && !card.IsAquatic)
            {
                return false;
            }

            return true;
        }
    }

    public class CardFromSubsetFinder
    {
        [Inject]
        public CardDataProvider CardDataMap { private get; set; }

        [Inject]
        public MtRandom Rng { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EntityModel Model { private get; set; }

        /// <summary>
        /// Lane-aware overload: laneId must resolve to an entity, because GetCriteria reads its
        /// components.
        /// </summary>
        public int FindCard(string subset, int laneId)
        {
            CardDataCriteria criteria = GetCriteria(subset, laneId);
            PoolableList<CardData> cards = FindCardsInSubset(criteria);
            int guid = PickRandomGuid(cards);
            Instances.Return(cards);
            return guid;
        }

        /// <summary>
        /// Lane-free overload: aquatic and non-aquatic cards are both eligible.
        /// </summary>
        public int FindCard(string subset)
        {
            CardDataCriteria criteria = GetCriteria(subset);
            PoolableList<CardData> cards = FindCardsInSubset(criteria);
            int guid = PickRandomGuid(cards);
            Instances.Return(cards);
            return guid;
        }

        private PoolableList<CardData> FindCardsInSubset(CardDataCriteria criteria)
        {
            // allCards is only scratch space and goes back to the pool here. subsetCards passes to
            // the caller, which must return it.
            PoolableList<CardData> allCards = Instances.Acquire<PoolableList<CardData>>(true);
            CardDataMap.GetAllCards(allCards);
            PoolableList< CardData> subsetCards = Instances.Acquire<PoolableList<CardData>>(true);

            foreach (var card in allCards)
            {
                if (criteria.Matches(card))
                {
                    subsetCards.Add(card);
                }
            }

            Instances.Return(allCards);
            return subsetCards;
        }

        private int PickRandomGuid(IList<CardData> cards)
        {
            // -1 tells the caller that no card matched the criteria.
            if (cards.Count == 0)
            {
                return -1;
            }

            // The result indexes the list directly, so Rng.Next(n) has to yield a value from 0 to
            // n-1. For example, three matches need an index of 0, 1 or 2.
            var index = Rng.Next(cards.Count);
            return CardDataMap.GetGuid(cards[index]);
        }

        private CardDataCriteria GetCriteria(string subset, int laneId)
        {
            // The lane's WaterTerrain component alone decides whether only aquatic cards may be
            // picked.
            Entity lane = Model.GetEntityById(laneId);
            return new CardDataCriteria
            {
                Subset = subset,
                MustBeAquatic = lane.HasComponent<WaterTerrain>()
            };
        }

        private CardDataCriteria GetCriteria(string subset)
        {
            return new CardDataCriteria
            {
                Subset = subset,
                MustBeAquatic = false
            };
        }
    }
}
