/*
 * Moves triggered effects into the main effect queue at group boundaries. It listens to every
 * effect, and acts whenever the effect collection's next shift will change group. It then takes
 * the pending triggers whose effect entity still exists, sorts them with EffectEntityByIdSorter,
 * and sorts each trigger's effects with EffectByTargetSorter. Consecutive triggers from the same
 * source card are merged into one group added after the current group, and the pending collection
 * is then cleared.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using System.Collections.Generic;

namespace BravoNor.Core.Systems.Utilities
{
    public class TriggeredEffectQueuingSystem : EffectSystem, EffectProcessor
    {
        [Inject] public EffectCollection Effects { private get; set; }
        [Inject] public TriggeredEffectCollection TriggeredEffects { private get; set; }
        [Inject] public InstanceManager InstanceManager { private get; set; }
        [Inject] public EffectEntityByIdSorter EffectEntityByIdSorter { private get; set; }
        [Inject] public EffectByTargetSorter EffectByTargetSorter { private get; set; }
        [Inject] public EntityModel Entities { private get; set; }
        [Inject] public EffectEntityUtils EffectEntityUtils { private get; set; }
        [Inject] public TriggeredEffectGrouper EffectGrouper { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForAllEffects(this);
        }

        public void ProcessEffect(Effect effect)
        {
            // Nothing is queued while the next shift stays within the current group.
            if (Effects.ShiftWillChangeGroup())
            {
                QueueTriggeredEffects();
            }
        }

        private void QueueTriggeredEffects()
        {
            var triggeredEffectsDict = TriggeredEffects.GetTriggeredEffects();
            var triggerDataList = InstanceManager.Acquire<PoolableList<TriggerData>>();
            foreach (TriggerData triggerData in triggeredEffectsDict.Keys)
            {
                // Triggers whose effect entity no longer exists are skipped here and are still
                // dropped by the Clear below.
                if (Entities.EntityExists(triggerData.EffectEntityId))
                {
                    triggerDataList.Add(triggerData);
                }
            }

            triggerDataList.Sort(EffectEntityByIdSorter);
            AddEffectsGroupedBySourceId(triggerDataList, triggeredEffectsDict);

            TriggeredEffects.Clear(InstanceManager);
            InstanceManager.Return(triggerDataList);
        }

        private void AddEffectsGroupedBySourceId(IEnumerable<TriggerData> triggerDataList,
            Dictionary<TriggerData, List<Effect>> effects)
        {
            // -1 marks that no source card has been seen yet.
            int previousSourceId = -1;
            var effectsInSourceGroup = new List<Effect>();
            foreach (TriggerData triggerData in triggerDataList)
            {
                List<Effect> effectsFromSource = effects[triggerData];
                effectsFromSource.Sort(EffectByTargetSorter);
                int sourceCardId = EffectEntityUtils.GetSourceCardId(triggerData.EffectEntityId);
                // For example, source cards 7, 7, 9 give one group holding the effects of both
                // source-7 triggers, then a group for source 9 that is flushed after the loop.
                if (previousSourceId != -1 && previousSourceId != sourceCardId)
                {
                    Effects.AddAfterCurrentGroup(effectsInSourceGroup);
                    effectsInSourceGroup.Clear();
                }
                EffectGrouper.AddGroup(effectsInSourceGroup, effectsFromSource, triggerData.EffectEntityId);
                previousSourceId = sourceCardId;
            }

            if (effectsInSourceGroup.Count > 0)
            {
                Effects.AddAfterCurrentGroup(effectsInSourceGroup);
            }
        }
    }
}
