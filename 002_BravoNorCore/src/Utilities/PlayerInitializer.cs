/*
 * Turns PlayerInitializationData into entities. It creates a player entity from PlayerFactory with
 * a Hero component, plus card entities for the main deck list and the superpower list. Each card
 * is marked as owned by the player and added to the player's deck or superpower pool entity.
 * InitializePlayer also attaches a PlayerIdData component that links the external player id to the
 * entity id, and returns that data.
 */
using System.Collections.Generic;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    public class PlayerInitializer
    {
        [Inject]
        public EntityModel EntityModel { private get; set; }

        [Inject]
        public PlayerFactory PlayerFactory { private get; set; }

        [Inject]
        public DeckFactory DeckFactory { private get; set; }

        [Inject]
        public DeckModifier DeckModifier { private get; set; }

        [Inject]
        public SuperpowerPoolModifier SuperpowerPoolModifier { private get; set; }

        public virtual PlayerIdData InitializePlayer(PlayerInitializationData playerData)
        {
            var entity = CreatePlayer(playerData);
            var playerIdData = new PlayerIdData { PlayerId = playerData.PlayerId, EntityId = entity.Id };
            entity.AddComponent(typeof(PlayerIdData), playerIdData);

            return playerIdData;
        }

        public Entity CreatePlayer(PlayerInitializationData playerData)
        {
            var playerEntity = CreatePlayerEntity(playerData);
            // Both lists are turned into card entities before either is placed. They are kept as
            // separate sets so that main deck cards and superpowers end up in different
            // containers.
            var deckCardEntities = DeckFactory.InitializeEntitiesFromDeckList(playerData.DeckList);
            var superpowerCardEntities = DeckFactory.InitializeEntitiesFromDeckList(playerData.SuperpowerCardList);

            CreateDeck(playerEntity, deckCardEntities);
            CreateSuperpowerPool(playerEntity, superpowerCardEntities);

            return playerEntity;
        }

        private Entity CreatePlayerEntity(PlayerInitializationData playerData)
        {
            var playerEntity = PlayerFactory.CreatePlayer(playerData.Parameters);
            var hero = playerEntity.AddComponent<Hero>();
            hero.Guid = playerData.HeroId;
            hero.AssetId = playerData.HeroAssetId;

            return playerEntity;
        }

        private void CreateDeck(Entity playerEntity, List<Entity> mainDeckCardEntities)
        {
            PlayerUtils.AssociateCardsWithPlayer(playerEntity, mainDeckCardEntities);
            // Requires the player entity to carry a DeckAssociation, because PlayerUtils returns
            // null without one and deckEntity.Id is read below.
            var deckEntity = PlayerUtils.GetDeckEntityFromPlayer(playerEntity, EntityModel);

            foreach (var card in mainDeckCardEntities)
            {
                // Cards are handed to DeckModifier one at a time, in deck list order.
                DeckModifier.AddCard(card.Id, deckEntity.Id);
            }
        }

        private void CreateSuperpowerPool(Entity playerEntity, List<Entity> superpowerPoolCardEntities)
        {
            PlayerUtils.AssociateCardsWithPlayer(playerEntity, superpowerPoolCardEntities);
            // The same precondition applies to SuperpowerPoolAssociation. Ownership is set on the
            // cards before they are added to the pool.
            var superpowerPoolEntity = PlayerUtils.GetSuperpowerPoolEntityFromPlayer(playerEntity, EntityModel);

            foreach (var card in superpowerPoolCardEntities)
            {
                SuperpowerPoolModifier.AddCard(card.Id, superpowerPoolEntity.Id);
            }
        }
    }
}
