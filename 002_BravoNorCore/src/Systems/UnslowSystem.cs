/*
 * Clears the Slowed state from one target. A target id with no matching entity throws
 * EntityNotFoundException. A target that is not Slowed is left alone with no record, so an
 * UnslowRecord appears only when Slowed was actually removed.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class UnslowSystem : EffectSystem
    {
        [Inject] public EntityModel Model { private get; set; }
        [Inject] public History History { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<UnslowEffect>(ProcessEffect);
        }

        public void ProcessEffect(UnslowEffect effect)
        {
            UnslowTarget(effect);
        }

        private void UnslowTarget(Effect effect)
        {
            // The raw id is used both in the exception message and as the record's TargetId.
            var target = effect.TargetId;
            var unslowedEntity = Model.GetEntityById(target);
            if (unslowedEntity == null)
            {
                throw new EntityNotFoundException("Id: " + target);
            }

            if (unslowedEntity.HasComponent<Slowed>())
            {
                unslowedEntity.RemoveComponent<Slowed>();

                var record = History.AddRecord<UnslowRecord>();
                record.TargetId = target;
            }
        }
    }
}
