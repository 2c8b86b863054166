/*
 * Sets up the opening draw when the game starts by queuing effect groups rather than drawing
 * directly. It first adds a phase-start message group. For each hand with Hand, DeckAssociation
 * and DrawConfig, it adds a per-player message, InitialDrawsFromDeck draw effects and a
 * mark-initial-draw effect. Last comes a phase-end message. Each effect is added with its own
 * AddGroup call, in that sequence.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class DrawHandSystem : EffectSystem
    {
        [Inject]
        public EffectCollection Effects { private get; set; }
        [Inject]
        public EntityFinder Finder { private get; set; }
        [Inject]
        public InstanceManager InstanceManager { private get; set; }
        private readonly EntityQuery HandQuery = CreateHandQuery();

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<StartGameEffect>(ProcessEffect);
        }
        
        public void ProcessEffect(StartGameEffect effect)
        {
            // The start and end message groups are added before and after every hand's effects,
            // bracketing them.
            AddPhaseStartEffect();
            DrawEachHand();
            AddPhaseEndEffect();
        }
        
        private void AddPhaseStartEffect()
        {
            GenericMessageEffect effect = InstanceManager.Acquire<GenericMessageEffect>(true);
            // A GenericMessageEffect carries only the record type it should produce, plus a target
            // where one is set.
            effect.RecordType = typeof(DrawHandPhaseStartRecord);
            Effects.AddGroup(effect);
        }
        
        private void AddPhaseEndEffect()
        {
            GenericMessageEffect effect = InstanceManager.Acquire<GenericMessageEffect>(true);
            effect.RecordType = typeof(DrawHandPhaseEndRecord);
            Effects.AddGroup(effect);
        }

        private void DrawEachHand()
        {
            foreach (Entity hand in Finder.FindEntities(HandQuery))
            {
                // For one hand, the mark effect is added after all of that hand's draw effects.
                AddDrawPlayerHandRecordEffect(hand);
                DrawCardsFromDeck(hand);
                MarkCardsAsInitialDraw(hand);
            }
        }

        private static EntityQuery CreateHandQuery()
        {
            var query = new CompositeAllQuery();
            query.AddQuery(new HasComponentQuery(typeof(Hand)));
            query.AddQuery(new HasComponentQuery(typeof(DeckAssociation)));
            query.AddQuery(new HasComponentQuery(typeof(DrawConfig)));
            return query;
        }

        private void AddDrawPlayerHandRecordEffect(Entity handEntity)
        {
            GenericMessageEffect effect = InstanceManager.Acquire<GenericMessageEffect>(true);
            effect.RecordType = typeof(DrawPlayerHandRecord);
            // Owner is not required by HandQuery, so a hand lacking it would fail here.
            effect.TargetId = handEntity.GetComponent<Owner>().OwnerId;
            Effects.AddGroup(effect);
        }
        
        private void MarkCardsAsInitialDraw(Entity handEntity)
        {
            MarkInitialDrawEffect effect = InstanceManager.Acquire<MarkInitialDrawEffect>(true);
            effect.TargetId = handEntity.Id;
            Effects.AddGroup(effect);
        }
        
        private void DrawCardsFromDeck(Entity handEntity)
        {
            var deckRef = handEntity.GetComponent<DeckAssociation>();
            var drawConfig = handEntity.GetComponent<DrawConfig>();
            // With InitialDrawsFromDeck 5, five DrawCardEffects are added, each in its own group.
            int numCards = drawConfig.InitialDrawsFromDeck;
            for (int i = 0; i < numCards; i++)
            {
                AddDrawCardEffect(handEntity, deckRef);
            }
        }
        
        private void AddDrawCardEffect(Entity handEntity, DeckAssociation deckRef)
        {
            // Unlike the per-turn draw, no TargetId is set; only the deck and hand ids are filled
            // in.
            DrawCardEffect effect = InstanceManager.Acquire<DrawCardEffect>(true);
            effect.DeckId = deckRef.DeckEntityId;
            effect.HandId = handEntity.Id;
            Effects.AddGroup(effect);
        }
    }
}
