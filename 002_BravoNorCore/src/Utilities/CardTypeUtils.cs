/*
 * Answers questions about a card, given its entity id: which component marks its kind, its rarity,
 * faction, current health and attack, and whether it is a primary superpower for a player. Every
 * id lookup goes through the injected EntityModel. The kind checks only choose the marker
 * component and pass it to EntityUtils.IsType.
 */
using System;
using System.Linq;
using BravoNor.Core.Services;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Extensions;
using strange.extensions.injector.api;

namespace BravoNor.Core.Utilities
{
    public class CardTypeUtils
    {
        [Inject]
        public EntityModel EntityModel { private get; set; }

        /// <summary>
        /// A card counts as a fighter when it carries a Health component. There is no separate
        /// fighter marker.
        /// </summary>
        public virtual bool IsFighterCard(int cardId)
        {
            return IsType<Health>(cardId);
        }

        public virtual bool IsFighterCard(Entity card)
        {
            return IsType<Health>(card);
        }

        public virtual bool IsBurstCard(int cardId)
        {
            return IsType<Burst>(cardId);
        }

        public virtual bool IsSuperPower(int cardId)
        {
            return IsType<Superpower>(cardId);
        }

        public bool IsTeamup(int cardId)
        {
            return IsType<Teamup>(cardId);
        }

        public bool IsTeamup(Entity card)
        {
            // Checks the component directly instead of going through IsType, so overriding IsType
            // does not affect this overload.
            return card.HasComponent<Teamup>();
        }

        /// <summary>
        /// True only when both conditions hold: the card carries PrimarySuperpower, and its Card
        /// guid is in the hero's SuperpowerCardIds. The hero is found from the player entity's hero
        /// id through the service passed in.
        /// </summary>
        public virtual bool IsPrimarySuperPowerForPlayer(int cardId, int playerId, HeroDataService heroDataService)
        {
            var heroId = PlayerUtils.GetHeroIdFromPlayer(EntityModel.GetEntityById(playerId));
            var hero = heroDataService.GetHero(heroId);
            var cardEntity = EntityModel.GetEntityById(cardId);
            var cardGuid = cardEntity.GetComponent<Card>().Guid;

            var primarySuperPowerCardIds = hero.SuperpowerCardIds;
            return cardEntity.HasComponent<PrimarySuperpower>() && primarySuperPowerCardIds.Contains(cardGuid);
        }

        /// <summary>
        /// Returns false both for an unknown card id and for a card without a Rarity component.
        /// </summary>
        public virtual bool IsRarity(int cardId, RarityValue rarityValue)
        {
            var card = EntityModel.GetEntityById(cardId);
            if (card == null)
            {
                return false;
            }
            var rarity = card.GetComponent<Rarity>();
            return rarity != null && rarity.Value == rarityValue;
        }

        public virtual bool IsType<T>(int cardId) where T : Component
        {
            return EntityUtils.IsType<T>(cardId, EntityModel);
        }

        protected virtual bool IsType<T>(Entity entity) where T : Component
        {
            return EntityUtils.IsType<T>(entity);
        }

        public virtual FactionType GetFactionType(int cardId)
        {
            return FactionUtils.GetFactionType(EntityModel, cardId);
        }

        /// <summary>
        /// Yields 0 when the card has no Health component, so a non-fighter reads as zero health.
        /// GetCardAttack below treats Attack the same way.
        /// </summary>
        public int GetCardHealth(int cardId)
        {
            var health = 0;
            var card = EntityModel.GetEntityById(cardId);
            if (card.HasComponent<Health>())
            {
                health = card.GetComponent<Health>().CalculateHealth();
            }
            return health;
        }

        public int GetCardAttack(int cardId)
        {
            var attack = 0;
            var card = EntityModel.GetEntityById(cardId);
            if (card.HasComponent<Attack>())
            {
                attack = card.GetComponent<Attack>().CalculateAttack();
            }
            return attack;
        }
    }
}
