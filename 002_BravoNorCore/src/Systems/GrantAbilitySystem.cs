/*
 * Grants a timed ability to a target entity. The effect's GrantableAbilityType is mapped to a
 * component type, and that component is fetched or added on the target. One counter of the
 * effect's Duration is then added to it, so granting an ability the target already has stacks
 * another counter instead of adding a second component. An AbilityGrantedRecord notes the source,
 * target, effect entity and ability type.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class GrantAbilitySystem : EffectSystem
    {
        [Inject] public EntityModel Entities { private get; set; }
        [Inject] public History History { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<GrantAbilityEffect>(ProcessEffect);
        }

        public void ProcessEffect(GrantAbilityEffect effect)
        {
            var componentType = GrantableAbilityTypeUtils.GetComponentType(effect.GrantableAbilityType);
            var ability = (GrantableAbility)Entities.GetEntityById(effect.TargetId).GetOrAddComponent(componentType);

            ability.AddCounter(effect.Duration);

            var record = History.AddRecord<AbilityGrantedRecord>();
            record.SetValue(RecordKey.SourceId, effect.SourceId);
            record.SetValue(RecordKey.TargetId, effect.TargetId);
            record.SetValue(RecordKey.EffectEntityId, effect.EffectEntityId);
            record.SetValue(RecordKey.GrantableAbilityType, GrantableAbilityTypeUtils.GetTypeFromComponent(ability));
        }
    }
}       
