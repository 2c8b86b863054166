/*
 * Takes one counter of a granted ability off a target, then lets GrantableAbilityRemover decide
 * whether the ability component goes away. A missing target entity, or a target without the named
 * ability component, makes the effect do nothing.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems
{
    public class RemoveGrantAbilitySystem : EffectSystem
    {
        [Inject] public EntityModel Model { private get; set; }
        [Inject] public GrantableAbilityRemover GrantableAbilityRemover { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<RemoveGrantAbilityEffect>(ProcessEffect);
        }

        public void ProcessEffect(RemoveGrantAbilityEffect effect)
        {
            var entity = Model.GetEntityById(effect.TargetId);
            if (entity != null)
            {
                RemoveGrantAbilityEffect(effect, entity);
            }
        }

        private void RemoveGrantAbilityEffect(RemoveGrantAbilityEffect effect, Entity entity)
        {
            var componentType = GrantableAbilityTypeUtils.GetComponentType(effect.GrantableAbilityType);
            var ability = (GrantableAbility)entity.GetComponent(componentType);

            if (ability != null)
            {
                // The counter must come off before TryRemoveAbility runs, because that call only
                // acts on an ability that no longer reports itself active.
                ability.RemoveCounter(effect.Duration);
                GrantableAbilityRemover.TryRemoveAbility(entity, ability);   
            }
        }
    }
}
