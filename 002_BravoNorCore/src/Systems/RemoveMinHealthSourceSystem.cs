/*
 * Undoes a MinHealthSource grant: the target id is removed from the source entity's
 * MinHealthSource component, and the component itself is removed once no targets remain. Other
 * grant types, a missing target or source entity, and a missing component each end the handler
 * early.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems
{
    public class RemoveMinHealthSourceSystem : EffectSystem
    {
        [Inject] public EntityModel Model { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<RemoveGrantAbilityEffect>(ProcessEffect);
        }

        public void ProcessEffect(RemoveGrantAbilityEffect effect)
        {
            if (effect.GrantableAbilityType != GrantableAbilityType.MinHealthSource)
            {
                return;
            }
            Entity targetEntity = Model.GetEntityById(effect.TargetId);
            if (targetEntity == null)
                return;
            Entity sourceEntity = Model.GetEntityById(effect.SourceId);
            if (sourceEntity == null)
                return;
            MinHealthSource minHealthSource = sourceEntity.GetComponent<MinHealthSource>();
            if (minHealthSource == null)
                return;
            minHealthSource.TargetIds.Remove(targetEntity.Id);
            // Example: a source covering targets 5 and 7 keeps the component after 5 is removed
            // and loses it after 7 is removed.
            if (minHealthSource.TargetIds.Count == 0)
            {
                sourceEntity.RemoveComponent<MinHealthSource>();
            }
        }
    }
}
