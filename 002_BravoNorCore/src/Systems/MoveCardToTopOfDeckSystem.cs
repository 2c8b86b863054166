using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems
{
    public class MoveCardToTopOfDeckSystem : EffectSystem
    {
        [Inject]
        public InstanceManager Instances { private get; set; }
        [Inject]
        public EntityFinder Finder { private get; set; }
        [Inject]
        public EntityModel Model { private get; set; }
        [Inject]
        public TurnCountGetter TurnCountGetter { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            // On turn start and on start game we want the system to update
            router.RegisterForEffect<TurnStartEffect>(ProcessEffect);
            router.RegisterForEffect<StartGameEffect>(ProcessEffect);
        }

        private void ProcessEffect(Effect effect)
        {
            List<Entity> players = FindPlayers();
            int turnCount = TurnCountGetter.GetTurnCount();
            EntityQueryContext context = effect.ToEntityQueryContext(Instances);
            ProcessMoveCardData(turnCount, players, context);
            Instances.Return(context);
        }

        private void ProcessMoveCardData(int turnCount, List<Entity> players, EntityQueryContext context)
        {
            HasComponentQuery moveCardQuery = HasComponentQuery.GetInstance<MoveCardToTopOfDeck>(Instances);
            foreach (Entity moveCard in Finder.FindEntities(moveCardQuery))
            {
                ProcessMoveCardEntity(moveCard, turnCount, players, context);
            }
            Instances.Return(moveCardQuery);
        }

        /// Finds all player entities
        private List<Entity> FindPlayers()
        {
            HasComponentQuery playerQuery = HasComponentQuery.GetInstance<Player>(Instances);
            List<Entity> players = Finder.FindEntities(playerQuery);
            Instances.Return(playerQuery);
            return players;
        }

        /// <summary>
        /// We inserted a MoveCardToTopOfDeck component which will tell us what card to move,
        /// who it belongs to, and what turn to apply it on!
        /// </summary>
        private void ProcessMoveCardEntity(Entity moveCard, int turnCount, IEnumerable<Entity> players, EntityQueryContext context)
        {
            MoveCardToTopOfDeck moveCardComponent = moveCard.GetComponent<MoveCardToTopOfDeck>();
            if (turnCount != moveCardComponent.TurnNumber)
            {
                return;
            }
            
            // Use the player query to determine which players this applies to
            foreach (Entity player in players)
            {
                if (moveCardComponent.PlayerQuery.Matches(player, context))
                {
                    MoveCardToTopOfDeck(player, moveCardComponent);
                }
            }
        }

        // Finds the deck entity to locate the card being moved, and then
        // moves it to the top of the deck
        private void MoveCardToTopOfDeck(Entity player, MoveCardToTopOfDeck data)
        {
            int deckId = player.GetComponent<DeckAssociation>().DeckEntityId;
            OrderedCardPool deck = Model.GetEntityById(deckId).GetComponent<OrderedCardPool>();
            int indexToMove = GetCardIndexToMove(deck, data.CardGuid);
            if (indexToMove > -1)
            {
                int cardId = deck.CardIds[indexToMove];
                deck.CardIds.RemoveAt(indexToMove);
                deck.CardIds.Insert(0, cardId);
            }
        }

        /// Iterate through deck to find the card index to move, returns -1 if not found
        private int GetCardIndexToMove(OrderedCardPool pool, int searchGuid)
        {
            for (int i = 0; i < pool.CardIds.Count; i++)
            {
                int card = pool.CardIds[i];
                int cardGuid = Model.GetEntityById(card).GetComponent<Card>().Guid;
                if (searchGuid == cardGuid)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
