/*
 * Applies a ChargeBlockMeterEffect to the target player's SuperBlocker meter through
 * HeroBlockMeterModifier. It writes a ChargeBlockMeterRecord to History only when the charge
 * actually changes the meter value.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class ChargeBlockMeterSystem : EffectSystem
    {
        [Inject]
        public EntityModel EntityModel { private get; set; }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public HeroBlockMeterModifier HeroBlockMeterModifier { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<ChargeBlockMeterEffect>(ProcessEffect);
        }

        public void ProcessEffect(ChargeBlockMeterEffect effect)
        {
            var player = EntityModel.GetEntityById(effect.TargetId);
            // The target must be an entity that carries a SuperBlocker component, because the
            // meter value is read from it.
            var superblockComponent = player.GetComponent<SuperBlocker>();
            
            // The value is captured before charging so it can be compared afterwards. For example,
            // starting at 5 with a returned value of 5 writes no record, while going from 5 to 7
            // records 7.
            var startingMeterValue = superblockComponent.MeterValue;
            var updatedChargeValue = HeroBlockMeterModifier.ChargeMeter(superblockComponent, effect.ChargeAmount);

            if (updatedChargeValue != startingMeterValue)
            {
                RecordChargeBlockMeter(updatedChargeValue, player.Id, effect);
            }
        }

        private void RecordChargeBlockMeter(int meterValue, int playerId, Effect effect)
        {
            // The record stores the new meter value rather than the charged amount, along with the
            // effect's source, target and effect entity ids.
            var record = History.AddRecord<ChargeBlockMeterRecord>();
            record.PlayerId = playerId;
            record.BlockMeterValue = meterValue;

            record.SourceId = effect.SourceId;
            record.TargetId = effect.TargetId;
            record.EffectEntityId = effect.EffectEntityId;
        }
    }
}
