/*
 * Slows one target entity by adding a Slowed component and recording a SlowRecord. If the target
 * id does not resolve, EntityNotFoundException is thrown. An already-slowed target is left
 * unchanged and nothing is recorded, so repeated slows produce one record.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems {
    public class SlowSystem : EffectSystem {

        [Inject]
        public EntityModel Model { private get; set;}

        [Inject]
        public History History { private get; set;}

        public void RegisterEffectHandlers (EffectRouter router) {
            router.RegisterForEffect<SlowEffect>(ProcessEffect);
        }

        /// <summary>
        /// Private, but registered with the router as a delegate, which is how it gets called.
        /// </summary>
        private void ProcessEffect (SlowEffect effect) {
            Entity target = GetTargetFromEffect(effect);
            if (ShouldSlowTarget(target)) {
                SlowTarget(target, effect);
            }
        }

        private Entity GetTargetFromEffect (Effect effect) {
            int targetId = effect.TargetId;
            Entity target = Model.GetEntityById(targetId);
            if (target == null) {
                throw new EntityNotFoundException("Id: " + targetId);
            }
            return target;
        }

        private bool ShouldSlowTarget (Entity target) {
            // Slowed acts as a flag here; a second slow adds nothing and records nothing.
            return !target.HasComponent<Slowed>();
        }

        private void SlowTarget (Entity target, Effect effect) {
            target.AddComponent<Slowed>();
            History.AddRecord<SlowRecord>().SetDefaultIdsFromEffect(effect);
        }
    }
}
