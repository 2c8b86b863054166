/*
 * Turns each move-card-to-top-of-deck config among a node's game events into a new entity. That
 * entity carries a MoveCardToTopOfDeck component holding the turn number, the card guid and a
 * query that matches entities having the component type for the config's faction. All other event
 * configs are skipped.
 */
using BravoNor.Core.Data;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Utilities
{
    public class MoveCardToTopOfDeckInitializer
    {
        [Inject] public EntityModel Model { private get; set; }
        [Inject] public InstanceManager Instances { private get; set; }
        
        public virtual void InitializeEvents(NodeConfig node)
        {
            foreach (GameEventConfig gameEvent in node.GameEvents)
            {
                MoveCardToTopOfDeckConfig moveEvent = gameEvent as MoveCardToTopOfDeckConfig;
                if (moveEvent != null)
                {
                    CreateEntityFromConfig(moveEvent);
                }
            }
        }

        private void CreateEntityFromConfig(MoveCardToTopOfDeckConfig moveCardConfig)
        {
            // Each matching config creates a separate entity, so duplicate configs give duplicate
            // entities.
            Entity scriptedEventEntity = Model.CreateEntity();

            MoveCardToTopOfDeck moveCardToTopOfDeckComponent = scriptedEventEntity.AddComponent<MoveCardToTopOfDeck>();
            moveCardToTopOfDeckComponent.TurnNumber = moveCardConfig.TurnNumber;
            moveCardToTopOfDeckComponent.CardGuid = moveCardConfig.CardGuid;

            // The pooled query is stored on the component and is not returned here; it stays with
            // the entity.
            HasComponentQuery hasComponentQuery = Instances.Acquire<HasComponentQuery>();
            hasComponentQuery.ComponentType = FactionUtils.GetFactionClassType(moveCardConfig.PlayerFaction);
            moveCardToTopOfDeckComponent.PlayerQuery = hasComponentQuery;
        }
    }
}
