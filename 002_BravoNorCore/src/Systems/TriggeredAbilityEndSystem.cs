/*
 * When a triggered ability finishes, moves its effect entity from Triggered into TriggeredThisTurn
 * and TriggeredThisGame. Entities that are not currently Triggered are left unchanged.
 * GetOrAddComponent keeps a second trigger in the same turn or game from adding duplicate markers.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems
{
    public class TriggeredAbilityEndSystem : EffectSystem
    {
        [Inject] public EntityModel Model { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<TriggeredAbilityEndEffect>(ProcessEffect);
        }

        private void ProcessEffect(TriggeredAbilityEndEffect effect)
        {
            var effectEntity = Model.GetEntityById(effect.EffectEntityId);

            if (effectEntity.HasComponent<Triggered>())
            {
                effectEntity.GetOrAddComponent<TriggeredThisTurn>();
                effectEntity.GetOrAddComponent<TriggeredThisGame>();
                effectEntity.RemoveComponent<Triggered>();
            }
        }
    }
}
