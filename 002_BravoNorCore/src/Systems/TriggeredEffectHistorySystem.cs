/*
 * At the start of each turn, removes the TriggeredThisTurn component from every entity in the
 * model so per-turn trigger markers start fresh; RemoveComponent is called on every entity,
 * whether or not it has the marker.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems
{
    public class TriggeredEffectHistorySystem : EffectSystem
    {
        [Inject] public EntityModel Model { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<TurnStartEffect>(ProcessEffect);
        }

        private void ProcessEffect(Effect effect)
        {
            foreach (var entity in Model.GetAllEntities())
            {
                entity.RemoveComponent<TriggeredThisTurn>();
            }
        }
    }
}
