/*
 * Expands a combat phase into per-lane steps. On phase start, it goes through each lane in the
 * order FindLaneEntitiesInCombatOrder gives. For each lane, after the current group, it queues a
 * pre-start effect, state checks, a lane start effect, a lane end effect and more state checks. It
 * then writes the phase-start record. On phase end, it only writes a record.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class LaneCombatPhaseSystem : EffectSystem
    {
        [Inject]
        public InstanceManager Instances { private get; set; }
        [Inject]
        public EffectCollection Effects { private get; set; }
        [Inject]
        public PlayableLocationEntityFinder LaneFinder { private get; set; }
        [Inject]
        public History History { private get; set; }
        [Inject]
        public StateCheckEffectAdder StateCheckEffectAdder { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<CombatPhaseStartEffect>(ProcessEffect);
            router.RegisterForEffect<CombatPhaseEndEffect>(ProcessEnd);
        }

        public void ProcessEffect(CombatPhaseStartEffect effect)
        {
            // The lane order here decides the order in which lane combats are queued.
            foreach (Entity lane in LaneFinder.FindLaneEntitiesInCombatOrder())
            {
                CreateCombatStartEffectForLane(lane);
                CreateCombatEndEffectForLane(lane);
            }
            // The record is written during this call, while the lane effects above are only queued
            // here.
            History.AddRecord<CombatPhaseStartRecord>();
        }
        
        public void ProcessEnd(CombatPhaseEndEffect effect)
        {
            History.AddRecord<CombatPhaseEndRecord>();
        }
        
        private void CreateCombatStartEffectForLane(Entity lane)
        {
            var preStart = Instances.Acquire<LaneCombatPreStartEffect>(true);
            preStart.TargetId = lane.Id;
            Effects.AddAfterCurrentGroup(preStart);
            // These state checks are queued between the pre-start and start effects of the same
            // lane.
            StateCheckEffectAdder.AddStateCheckEffectsAfterCurrentGroup();
            
            var effect = Instances.Acquire<LaneCombatStartEffect>(true);
            effect.TargetId = lane.Id;
            Effects.AddAfterCurrentGroup(effect);
        }
        
        private void CreateCombatEndEffectForLane(Entity lane)
        {
            var effect = Instances.Acquire<LaneCombatEndEffect>(true);
            effect.TargetId = lane.Id;
            Effects.AddAfterCurrentGroup(effect);
            // Each lane end is followed by its own state checks.
            StateCheckEffectAdder.AddStateCheckEffectsAfterCurrentGroup();
        }
    }
}
