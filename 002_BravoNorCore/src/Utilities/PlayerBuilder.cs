/*
 * Assembles one player entity step by step: each setter fetches the same lazily created player and
 * attaches components or linked entities to it. Deck, superpower pool, hand and discard pile are
 * separate entities, linked to the player through association components. The hand also links to
 * the deck and to the pool. Those hand links are retried both when the hand is set and when the
 * deck or pool is set, so they are made whichever order the setters run in.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Extensions;
using strange.extensions.injector.api;

namespace BravoNor.Core.Utilities
{
    public class PlayerBuilder
    {
        [Inject]
        public EntityModel Model { private get; set; }

        /// <summary>
        /// Null until the first setter or GetPlayer call creates the player. From then on every
        /// call works on this one entity, so one builder serves a single player.
        /// </summary>
        private Entity PlayerEntity;

        public void SetFaction(FactionType faction)
        {
            var player = GetPlayer();
            var factionComponentType = FactionUtils.GetFactionClassType(faction);
            player.AddComponent(factionComponentType);
        }

        public void SetDeck(int minimumDeckSize, bool shuffleAtStart)
        {
            var deck = DeckUtils.CreateDeck(Model, minimumDeckSize, shuffleAtStart);
            GetPlayer().AddComponent<DeckAssociation>().DeckEntityId = deck.Id;

            AssociateDeckWithHand();
        }

        public void SetSuperpowerPool(bool shuffleAtStart)
        {
            var superpowerPool = SuperpowerPoolUtils.CreateSuperpowerPool(Model, shuffleAtStart);
            GetPlayer().AddComponent<SuperpowerPoolAssociation>().SuperpowerPoolEntityId = superpowerPool.Id;

            AssociateSuperpowerPoolWithHand();
        }
        
        /// <summary>
        /// The hand gets an Owner pointing back at the player. The deck and pool links are then
        /// retried, covering a deck or pool set before the hand existed.
        /// </summary>
        public void SetHand(int initialCardsToDrawFromDeck, int initialCardsToDrawFromSuperpowerPool, int numCardsToDrawPerTurn, int maxHandSize)
        {
			var hand = HandUtils.CreateHand(Model, initialCardsToDrawFromDeck, initialCardsToDrawFromSuperpowerPool, numCardsToDrawPerTurn, maxHandSize);
            var player = GetPlayer();
            player.AddComponent<HandAssociation>().HandEntityId = hand.Id;
            hand.AddComponent<Owner>().OwnerId = player.Id;

            AssociateDeckWithHand();
            AssociateSuperpowerPoolWithHand();
        }

        public void SetDiscardPile()
        {
            var discardPile = DiscardPileUtils.CreateDiscardPile(Model);
            GetPlayer().AddComponent<DiscardPileAssociation>().DiscardPileId = discardPile.Id;
        }

        public void SetSunCounter(int initialSunCount)
        {
            GetPlayer().AddComponent<SunCounter>().Amount.BaseValue = initialSunCount;
        }

        /// <summary>
        /// Relies on CreatePlayer having already added Health, so this setter can run first without
        /// adding the component.
        /// </summary>
        public void SetHealth(int health)
        {
            GetPlayer().GetComponent<Health>().MaxHealth.BaseValue = health;
        }

        public void SetSuperBlock(SuperBlockTable superBlockTable, int healthThreshold, int meterMax)
        {
            var playerEntity = GetPlayer();
            var superBlock = playerEntity.AddComponent<SuperBlocker>();
            superBlock.SuperBlockTable = superBlockTable;
            superBlock.HealthThreshold = healthThreshold;
            superBlock.MeterMax = meterMax;

            playerEntity.AddComponent<SuperBlockHistory>();
        }

        /// <summary>
        /// A false flag adds nothing, because the rule is marked only by the presence of the
        /// Mulligan component. SetDiesWhenDrawingOnEmpty and SetHasTimedTurns follow the same
        /// pattern.
        /// </summary>
        public void SetMulligan(bool shouldMulligan)
        {
            var playerEntity = GetPlayer();
            if (shouldMulligan)
            {
                playerEntity.AddComponent<Mulligan>();
            }
        }

        private void AssociateSuperpowerPoolWithHand()
        {
            var player = GetPlayer();
            var superpowerPool = PlayerUtils.GetSuperpowerPoolEntityFromPlayer(player, Model);
            var hand = PlayerUtils.GetHandEntityFromPlayer(player, Model);
            if (hand != null && superpowerPool != null)
            {
                hand.AddComponent<SuperpowerPoolAssociation>().SuperpowerPoolEntityId = superpowerPool.Id;
            }
        }

        /// <summary>
        /// A link is made only when both the hand and the deck lookups return an entity. With the
        /// order PlayerFactory uses (deck, pool, then hand), the links are made by the calls inside
        /// SetHand.
        /// </summary>
        private void AssociateDeckWithHand()
        {
            var player = GetPlayer();
            var deck = PlayerUtils.GetDeckEntityFromPlayer(player, Model);
            var hand = PlayerUtils.GetHandEntityFromPlayer(player, Model);
            if (hand != null && deck != null)
            {
                hand.AddComponent<DeckAssociation>().DeckEntityId = deck.Id;
            }
        }

        private Entity CreatePlayer()
        {
            var player = Model.CreateEntity();
            player.AddComponent<Player>();
            player.AddComponent<Health>();
            return player;
        }

        public Entity GetPlayer()
        {
            return PlayerEntity ?? (PlayerEntity = CreatePlayer());
        }

        public void SetDiesWhenDrawingOnEmpty(bool diesWhenDrawingOnEmpty)
        {
            var playerEntity = GetPlayer();
            if (diesWhenDrawingOnEmpty)
            {
                playerEntity.AddComponent<DiesWhenDrawingOnEmpyDeck>();
            }
        }

        public void SetHasTimedTurns(bool hasTimedTurns)
        {
            var playerEntity = GetPlayer();
            if (hasTimedTurns)
            {
                playerEntity.AddComponent<TimedTurns>();
            }
        }
    }
}
