/*
 * Records the start of a triggered ability in History, storing the causing effect entity's id, the
 * ability group id and the source id under record keys. The ability entity is the one named by the
 * effect's EffectEntityId. The trigger type is recorded only when that entity has an assignable
 * Trigger component, so the record can lack a trigger type.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems {
    public class TriggeredAbilityStartSystem : EffectSystem {
        [Inject]
        public History History { private get; set; }

        [Inject]
        public EntityModel Entities { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router) {
            router.RegisterForEffect<TriggeredAbilityStartEffect>(ProcessEffect);
        }

        public void ProcessEffect(TriggeredAbilityStartEffect effect) {
            var record = History.AddRecord<TriggeredAbilityStartRecord>();
            record.SetValue(RecordKey.EFFECT_CAUSING_ABILITY_START_ID, effect.EffectEntityId);
            record.SetValue(RecordKey.ABILITY_GROUP_ID, effect.AbilityGroupId);
            record.SetValue(RecordKey.SOURCE_ID, effect.SourceId);

            var abilityEntity = Entities.GetEntityById(effect.EffectEntityId);
            var trigger = abilityEntity.GetAssignableComponent<Trigger>();
            if (trigger != null) {
                // Stores the runtime type of the trigger component found on the entity.
                record.SetValue(RecordKey.TRIGGER_TYPE, trigger.GetType());
            }
        }
    }
}
