/*
 * Cleans up a granted ability once it no longer reports itself active; RemoveGrantAbilitySystem
 * calls it after taking a counter off. An active ability is left untouched. An inactive one is
 * removed from its entity unless its counters are persistent, and an AbilityRemovedRecord is
 * written in both cases. A persistent ability therefore gets a removal record while its component
 * stays on the entity.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class GrantableAbilityRemover
    {
        [Inject]
        public History History { private get; set; }

        public void TryRemoveAbility(Entity entity, GrantableAbility ability)
        {
            if(!ability.IsActive())
            {
                if (!ability.Counters.IsPersistent)
                {
                    entity.RemoveComponent(ability.GetType());
                }

                RecordAbilityRemoval(entity, ability);
            }
        }

        private void RecordAbilityRemoval(Entity entity, GrantableAbility ability)
        {
            var record = History.AddRecord<AbilityRemovedRecord>();
            record.SetValue(RecordKey.TargetId, entity.Id);
            record.SetValue(RecordKey.GrantableAbilityType, GrantableAbilityTypeUtils.GetTypeFromComponent(ability));
        }
    }
}
