/*
 * Handles one lane's combat start and end. On start, it records the lane id and asks
 * CombatEffectCreator for that lane's combat effects. It queues those effects as a batch after the
 * current group, followed by state checks, and then returns the collection to the pool. On end, it
 * only records the lane id.
 */
using System.Collections.Generic;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class LaneCombatSystem : EffectSystem
    {
        [Inject]
        public EffectCollection EffectQueue { private get; set; }
        [Inject]
        public InstanceManager InstanceManager { private get; set; }
        [Inject]
        public CombatEffectCreator CombatUtils { private get; set; }
        [Inject]
        public History History { private get; set; }
        [Inject]
        public StateCheckEffectAdder StateCheckEffectAdder { private get; set; }
        
        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<LaneCombatStartEffect>(ProcessStartEffect);
            router.RegisterForEffect<LaneCombatEndEffect>(ProcessEndEffect);
        }

        public void ProcessStartEffect(LaneCombatStartEffect effect)
        {
            History.AddRecord<LaneCombatStartRecord>().LaneId = effect.TargetId;
            var combatEffects = CombatUtils.CreateCombatEffectsForLane(effect.TargetId);
            QueueEffects(combatEffects);
            // Only the collection goes back to the pool; the effects in it have already been
            // handed to the queue.
            InstanceManager.Return(combatEffects);
        }

        /// <summary>
        /// Private, but still reachable because RegisterEffectHandlers passes it to the router as a
        /// delegate.
        /// </summary>
        private void ProcessEndEffect(LaneCombatEndEffect effect)
        {
            History.AddRecord<LaneCombatEndRecord>().LaneId = effect.TargetId;
        }

        private void QueueEffects(ICollection<Effect> effects)
        {
            // With no combat effects, nothing is queued, not even state checks.
            if (0 >= effects.Count)
                return;
            
            EffectQueue.AddAfterCurrentGroup(effects);
            StateCheckEffectAdder.AddStateCheckEffectsAfterCurrentGroup();
        }
    }
}
