/*
 * Moves a card out of play when a discard-from-play effect arrives, but only if the card carries
 * the MarkedForDeath component. The steps run in a fixed order. The card's face-down state is read
 * first. It is then put in limbo with its current locations and removed from its zones, and its
 * death mark is cleared. Any lane combat history that listed it as a potential victim is flagged,
 * and a history record is appended. Cards without the mark are left untouched and produce no
 * record.
 */
using System.Collections.Generic;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class DiscardFromPlaySystem : EffectSystem
    {
        [Inject]
        public EntityModel Model { private get; set; }
        [Inject]
        public LaneModifier LaneModifier { private get; set; }
        [Inject]
        public OneTimeEffectZoneModifier OneTimeEffectZoneModifier { private get; set; }
        [Inject]
        public History History { private get; set; }
        [Inject]
        public InstanceManager Instances { private get; set; }
        [Inject]
        public EntityFinder Finder { private get; set; }
        [Inject]
        public CardTypeUtils CardTypeUtils { private get; set; }
        [Inject]
        public LocationFinder LocationFinder { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<DiscardFromPlayEffect>(ProcessEffect);
        }

        public void ProcessEffect(DiscardFromPlayEffect effect)
        {
            var card = Model.GetEntityById(effect.TargetId);

            if (ShouldDiscard(card))
                DiscardCard(effect, card);
        }
        
        /// <summary>
        /// Because DiscardCard removes MarkedForDeath, a second discard effect for the same card
        /// finds no mark and does nothing.
        /// </summary>
        private static bool ShouldDiscard(Entity card)
        {
            return card.HasComponent<MarkedForDeath>();
        }
        
        private void DiscardCard(DiscardFromPlayEffect effect, Entity card)
        {
            // Read before any step changes the card, so the record gets the state the card had
            // while still in play.
            bool wasFaceDown = CardTypeUtils.IsType<FaceDown>(card.Id);
            
            // InLimbo stores the locations LocationFinder reports at this moment; the zone removal
            // on the next line happens only after they are stored.
            PutCardInLimbo(card);
            RemoveCardFromPreviousPlayableZones(card.Id);
            card.RemoveComponent<MarkedForDeath>();
            MarkKiller(card.Id);
            RecordCardDiscarded(effect, wasFaceDown);
        }
        
        private void PutCardInLimbo(Entity card)
        {
            var inLimbo = card.AddComponent<InLimbo>();
            IList<int> locations = LocationFinder.FindLocationIds(card);
            inLimbo.AddLastLocations(locations);
        }
        
        private void MarkKiller(int targetId)
        {
            // The query comes from the Instances pool and is handed back after the loop, so every
            // lane that has a LaneCombatHistory is checked.
            var query = HasComponentQuery.GetInstance<LaneCombatHistory>(Instances);
            foreach (Entity lane in Finder.FindEntities(query))
            {
                var combatHistory = lane.GetComponent<LaneCombatHistory>();
                // Several lanes can be flagged for one card; this only ever sets KilledACard to
                // true and never clears it.
                if (combatHistory.PotentialVictims.Contains(targetId))
                    combatHistory.KilledACard = true;
            }
            Instances.Return(query);
        }
        
        private void RemoveCardFromPreviousPlayableZones(int cardId)
        {
            OneTimeEffectZoneModifier.RemoveCardFromOneTimeEffectZones(cardId);
            LaneModifier.RemoveCardFromLane(cardId);
        }

        private void RecordCardDiscarded(DiscardFromPlayEffect effect, bool wasFaceDown)
        {
            DiscardFromPlayRecord record = History.AddRecord<DiscardFromPlayRecord>();
            record.SetDataFromEffect(effect, wasFaceDown);
        }
    }
}
