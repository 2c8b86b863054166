/*
 * On every turn start, finds each hand entity that has Hand, DeckAssociation, DrawConfig and
 * TurnCounter. For those whose turn count is above zero, it queues one DrawCardEffect per card to
 * draw after the current group. No card is drawn here; the queued effects are resolved by the
 * DrawCardEffect handler, which checks deck and hand limits for each one.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems
{
    public class DrawCardsEachTurnSystem : EffectSystem
    {
        [Inject]
        public InstanceManager Instances { private get; set; }
        [Inject]
        public EntityFinder Finder { private get; set; }
        [Inject]
        public EffectCollection Effects { private get; set; }
        /// <summary>
        /// Built once per system instance with new and reused on every turn start, so unlike pooled
        /// queries it is never returned.
        /// </summary>
        private readonly EntityQuery HandQuery = CreateHandQuery();

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<TurnStartEffect>(ProcessEffect);
        }

        public void ProcessEffect(TurnStartEffect effect)
        {
            foreach (Entity hand in Finder.FindEntities(HandQuery))
            {
                TryDrawHand(hand);
            }
        }
        
        private static EntityQuery CreateHandQuery()
        {
            var query = new CompositeAllQuery();
            query.AddQuery(new HasComponentQuery(typeof(Hand)));
            query.AddQuery(new HasComponentQuery(typeof(DeckAssociation)));
            query.AddQuery(new HasComponentQuery(typeof(DrawConfig)));
            query.AddQuery(new HasComponentQuery(typeof(TurnCounter)));
            return query;
        }

        private void TryDrawHand(Entity handEntity)
        {
            var turnCounter = handEntity.GetComponent<TurnCounter>();
            // A count of 0 or below skips the hand entirely for this turn.
            if (turnCounter.Count > 0)
                DrawHand(handEntity);
        }

        private void DrawHand(Entity handEntity)
        {
            var deckRef = handEntity.GetComponent<DeckAssociation>();
            int cardsToDraw = GetNumCardsToDraw(handEntity);
            // With NumToDrawFromDeckPerTurn 2, two separate effects are queued; each one may still
            // draw nothing if the deck minimum or hand maximum blocks it.
            for (int i = 0; i < cardsToDraw; i++)
            {
                AddDrawCardEffect(handEntity, deckRef);
            }
        }
        
        private int GetNumCardsToDraw(Entity handEntity)
        {
            var drawConfig = handEntity.GetComponent<DrawConfig>();
            return drawConfig.NumToDrawFromDeckPerTurn;
        }
        
        private void AddDrawCardEffect(Entity handEntity, DeckAssociation deckRef)
        {
            var effect = Instances.Acquire<DrawCardEffect>(true);
            // Owner is not part of HandQuery, so a matching hand without an Owner component would
            // fail here.
            var owner = handEntity.GetComponent<Owner>();
            // TargetId is the owning player, while the hand and deck ids travel in their own
            // fields.
            effect.TargetId = owner.OwnerId;
            effect.DeckId = deckRef.DeckEntityId;
            effect.HandId = handEntity.Id;
            Effects.AddAfterCurrentGroup(effect);
        }
    }
}
