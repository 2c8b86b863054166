/*
 * Applies a sun-cost change to a target card as a pooled additive modifier with the effect's
 * duration. It then writes a ModifySunCostRecord whose delta is the cost change SunCostCalculator
 * measures before and after, not the amount the effect asked for.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;
using BravoNor.Core.Systems.Utilities;

namespace BravoNor.Core.Systems
{
    public class ModifySunCostSystem : EffectSystem
    {
        [Inject] public EntityModel Entities { private get; set; }
        [Inject] public History History { private get; set; }
        [Inject] public InstanceManager Instances { private get; set; }
        [Inject] public SunCostCalculator SunCostCalculator { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<ModifySunCostEffect>(ProcessEffect);
        }

        public void ProcessEffect(ModifySunCostEffect effect)
        {
            SunCost sunCostComponent = Entities.GetEntityById(effect.TargetId).GetComponent<SunCost>();
            // The cost is calculated before the modifier is added so the recorded delta is the
            // difference of two calculations, e.g. 3 before and 1 after records -2 whatever
            // SunCostDelta was.
            int originalValue = SunCostCalculator.CalculateSunCost(sunCostComponent);
            ModifySunCost(effect, originalValue, sunCostComponent);
            //get actual change in sun cost after floor
            int sunCostDelta = SunCostCalculator.CalculateSunCost(sunCostComponent) - originalValue;
            RecordSunCostModified(effect, sunCostDelta);
        }

        private void ModifySunCost(ModifySunCostEffect modifySunCostEffect, int originalValue,
            SunCost sunCostComponent)
        {
            // The requested delta and the current cost go to FloorDeltaCalculator with 0 as the
            // floor argument, and its result, not the raw SunCostDelta, becomes the modifier's
            // additive amount.
            int floorDelta = FloorDeltaCalculator.FloorDelta(modifySunCostEffect.SunCostDelta, originalValue,
                0);
            IntModifier sunCostModifier = Instances.Acquire<IntModifier>();
            sunCostModifier.AdditiveAmount = floorDelta;
            sunCostModifier.Duration = modifySunCostEffect.BuffDuration;
            // The modifier is attached under the effect's GroupId and carries BuffDuration, so the
            // change goes through SunCostValue's modifiers instead of overwriting a stored cost.
            sunCostComponent.SunCostValue.AddModifier(sunCostModifier, modifySunCostEffect.GroupId);
        }

        private void RecordSunCostModified(ModifySunCostEffect effect, int sunCostDelta)
        {
            var record = History.AddRecord<ModifySunCostRecord>();
            record.TargetId = effect.TargetId;
            record.SourceId = effect.SourceId;
            record.EffectEntityId = effect.EffectEntityId;
            record.BuffDuration = effect.BuffDuration;
            record.SunCostDelta = sunCostDelta;
        }
    }
}
