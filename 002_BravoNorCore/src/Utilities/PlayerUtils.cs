/*
 * Static helpers for player entities: creating a player, following a player's association
 * components to its deck, hand, superpower pool and discard pile entities, marking cards as owned,
 * and reading hero and owner data. Each Get...EntityFromPlayer lookup returns null when the
 * association component is missing. The matching Get...FromPlayer helper dereferences that entity
 * directly, so it needs the association to exist.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    public class PlayerUtils
    {
        public static Entity CreatePlayer(EntityModel model)
        {
            var playerEntity = model.CreateEntity();
            playerEntity.AddComponent<Player>();

            return playerEntity;
        }

        /// <summary>
        /// Creates a plain player with the Player component and then adds one extra component of
        /// type T.
        /// </summary>
        public static Entity CreatePlayer<T>(EntityModel model) where T : class, Component
        {
            var playerEntity = CreatePlayer(model);
            playerEntity.AddComponent<T>();

            return playerEntity;
        }

        public static Entity GetDeckEntityFromPlayer(Entity player, EntityModel model)
        {
            var deckAssociation = player.GetComponent<DeckAssociation>();
            // A missing DeckAssociation is reported as null rather than as an error.
            if (deckAssociation == null) { return null; }
            
            return model.GetEntityById(deckAssociation.DeckEntityId);
        }

        public static Deck GetDeckFromPlayer(Entity player, EntityModel model)
        {
            // Requires both the DeckAssociation and a Deck component, since a null deck entity is
            // dereferenced here. The hand, superpower pool and discard pile helpers below follow
            // the same pattern.
            return GetDeckEntityFromPlayer(player, model).GetComponent<Deck>();
        }

        public static Entity GetHandEntityFromPlayer(Entity player, EntityModel model)
        {
            var handAssociation = player.GetComponent<HandAssociation>();
            if (handAssociation == null) { return null; }
            
            return model.GetEntityById(handAssociation.HandEntityId);
        }

        public static Hand GetHandFromPlayer(Entity player, EntityModel model)
        {
            return GetHandEntityFromPlayer(player, model).GetComponent<Hand>();
        }

        public static Entity GetSuperpowerPoolEntityFromPlayer(Entity player, EntityModel model)
        {
            var superpowerPoolAssociation = player.GetComponent<SuperpowerPoolAssociation>();
            if (superpowerPoolAssociation == null) { return null; }

            return model.GetEntityById(superpowerPoolAssociation.SuperpowerPoolEntityId);
        }

        public static SuperpowerPool GetSuperpowerPoolFromPlayer(Entity player, EntityModel model)
        {
            return GetSuperpowerPoolEntityFromPlayer(player, model).GetComponent<SuperpowerPool>();
        }

        public static Entity GetDiscardPileEntityFromPlayer(Entity player, EntityModel model) 
        {
            var discardPileAssociation = player.GetComponent<DiscardPileAssociation>();
            if (discardPileAssociation == null) { return null; }

            return model.GetEntityById(discardPileAssociation.DiscardPileId);
        }

        public static DiscardPile GetDiscardPileFromPlayer(Entity player, EntityModel model)
        {
            return GetDiscardPileEntityFromPlayer(player, model).GetComponent<DiscardPile>();
        }

        public static void AssociateCardsWithPlayer(Entity player, IEnumerable<Entity> cards)
        {
            foreach (var card in cards)
            {
                // Each card gets an Owner component that holds the player's entity id.
                var owner = card.AddComponent<Owner>();
                owner.OwnerId = player.Id;
            }
        }

        public static string GetHeroIdFromPlayer(Entity entity)
        {
            var hero = entity.GetComponent<Hero>();
            // Returns null when the entity has no Hero component, and GetHeroAssetIdFromPlayer
            // behaves the same way.
            return hero == null ? null : hero.Guid;
        }

        public static string GetHeroAssetIdFromPlayer(Entity entity)
        {
            var hero = entity.GetComponent<Hero>();
            return hero == null ? null : hero.AssetId;
        }

        public static int GetPlayerIdFromCard(Entity card)
        {
            var owner = card.GetComponent<Owner>();
            // Returns -1 for a card that has no Owner component.
            return owner == null ? -1 : owner.OwnerId;
        }
    }
}
