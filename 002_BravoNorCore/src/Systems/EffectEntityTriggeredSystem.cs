/*
 * Marks the effect entity behind any routed effect with a Triggered component. Ability start and
 * end marker effects and effects without an effect entity are left out. GetOrAddComponent keeps
 * repeated effects from the same entity down to one component.
 */
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems
{
    public class EffectEntityTriggeredSystem : EffectSystem
    {
        [Inject]
        public EntityModel Model { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForAllEffects(this.ProcessEffect);
        }

        private void ProcessEffect(Effect effect)
        {
            if(ShouldProcessEffect(effect))
            {
                Model.GetEntityById(effect.EffectEntityId).GetOrAddComponent<Triggered>();
            }
        }

        private bool ShouldProcessEffect(Effect effect)
        {
            if(effect is TriggeredAbilityStartEffect)
            {
                return false;
            }
            if(effect is TriggeredAbilityEndEffect)
            {
                return false;
            }
            // -1 means the effect has no effect entity, so there is nothing to mark.
            if(-1 == effect.EffectEntityId)
            {
                return false;
            }

            return true;
        }
    }
}
