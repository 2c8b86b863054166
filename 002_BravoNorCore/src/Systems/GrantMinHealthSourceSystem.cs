/*
 * Handles ability grants of the MinHealthSource type only. The granting source entity gets a
 * MinHealthSource component, created on first use, and the grant's target id is added to that
 * component's TargetIds; other grant types return at once.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems
{
    public class GrantMinHealthSourceSystem : EffectSystem
    {
        [Inject] public EntityModel Entities { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<GrantAbilityEffect>(ProcessEffect);
        }

        public void ProcessEffect(GrantAbilityEffect effect)
        {
            if (effect.GrantableAbilityType != GrantableAbilityType.MinHealthSource)
            {
                return;
            }
            Entity sourceEntity = Entities.GetEntityById(effect.SourceId);
            MinHealthSource minHealthSource = sourceEntity.GetOrAddComponent<MinHealthSource>();

            minHealthSource.TargetIds.Add(effect.TargetId);
        }
    }
}
