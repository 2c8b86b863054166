using System.Collections.Generic;

namespace BravoNor.Engine.Records
{
    // An entry of the game log (History); the UI learns from records what happened.
    public class Record : Poolable
    {
        public int SourceId = -1;
        public int TargetId = -1;
        public int EffectEntityId = -1;

        public void SetDefaultIdsFromEffect(Effect effect)
        {
            SourceId = effect.SourceId;
            TargetId = effect.TargetId;
            EffectEntityId = effect.EffectEntityId;
        }

        public virtual void HandleReturnToPool(InstanceManager instances)
        {
            SourceId = -1;
            TargetId = -1;
            EffectEntityId = -1;
        }
    }

    // A record whose data is a set of key/value pairs.
    public class DataBagRecord : Record
    {
        private readonly Dictionary<RecordKey, object> values = new Dictionary<RecordKey, object>();

        public IReadOnlyDictionary<RecordKey, object> Values
        {
            get { return values; }
        }

        public void SetValue(RecordKey key, object value)
        {
            values[key] = value;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            values.Clear();
        }
    }

    public enum RecordKey
    {
        SourceId,
        SOURCE_ID = SourceId,
        TargetId,
        TARGET_ID = TargetId,
        EffectEntityId,
        PlayerId,
        HandId,
        LaneId,
        SenderPlayerId,
        GrantableAbilityType,
        ABILITY_GROUP_ID,
        TRIGGER_TYPE,
        EFFECT_CAUSING_ABILITY_START_ID,
        EFFECT_REDIRECT_ENTITY_ID,
        CARD_SOURCE_ID,
        REDIRECTOR_TYPE
    }

    // The kind of record a node's game event waits for (GameEventTriggerConfig).
    public enum RecordType
    {
    }
}
