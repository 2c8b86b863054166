/*
 * Ends one sun cost modifier group on a target. It reads the group's total, clears the group from
 * the target's SunCost value, and logs the change in a ModifySunCostRecord as the negated total.
 * Example: a group totaling 2 is recorded with SunCostDelta -2.
 */
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Components;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class RemoveModifySunCostSystem : EffectSystem
    {
        [Inject] public InstanceManager Instances { private get; set; }
        [Inject] public EntityModel Model { private get; set; }
        [Inject] public History History { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<RemoveModifySunCostEffect>(ProcessEffect);   
        }

        public void ProcessEffect(RemoveModifySunCostEffect effect)
        {
            Entity entity = Model.GetEntityById(effect.TargetId);
            RemoveSunCostModifiers(entity, effect.GroupId);
        }

        void RemoveSunCostModifiers(Entity entity, string groupId)
        {
            var sunCost = entity.GetComponent<SunCost>();
            // The total must be read before ClearModifierGroup runs, because the record needs the
            // amount the cleared group held.
            var buffAmount = sunCost.SunCostValue.GetTotalForGroup(groupId);
            sunCost.SunCostValue.ClearModifierGroup(groupId, Instances);
            RecordSunCostBuffExpiration(entity, buffAmount);
        }

        private void RecordSunCostBuffExpiration(Entity entity, int buffAmount)
        {
            var record = History.AddRecord<ModifySunCostRecord>();
            record.TargetId = entity.Id;
            record.SunCostDelta = -buffAmount;
        }
    }
}
