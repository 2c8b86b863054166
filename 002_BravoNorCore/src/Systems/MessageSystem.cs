/*
 * Turns each routed effect that is a MessageEffect into a history record, and when that record is
 * a DataBagRecord it also stores the effect's target id as the sender player.
 */
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class MessageSystem : EffectSystem
    {
        [Inject]
        public InstanceManager Instances { private get; set; }
        [Inject]
        public History History { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            // This handler gets every effect type, not just one, so ProcessEffect has to filter by
            // type itself.
            router.RegisterForAllEffects(ProcessEffect);
        }

        private void ProcessEffect(Effect effect)
        {
            MessageEffect messageEffect = effect as MessageEffect;
            if (messageEffect == null)
            {
                return;
            }
            Record record = messageEffect.ToRecord(Instances);
            // The message's target id becomes the sender player id. Records that are not data bags
            // are added without one.
            SetDatabagRecordValues(record, effect.TargetId);
            History.AddRecord(record);
        }

        private void SetDatabagRecordValues(Record record, int targetId)
        {
            DataBagRecord databagRecord = record as DataBagRecord;
            if (databagRecord == null)
            {
                return;
            }
            databagRecord.SetValue(RecordKey.SenderPlayerId, targetId);
        }
    }
}
