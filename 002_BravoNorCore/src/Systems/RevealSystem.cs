/*
 * Turns a face-down card face up when a RevealEffect reaches it, by removing its FaceDown
 * component and writing a RevealRecord. A missing target throws EntityNotFoundException. A card
 * that is already face up is left alone and no record is written, so a card revealed twice yields
 * only one record.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class RevealSystem : EffectSystem
    {
        [Inject] public EntityModel Model { private get; set; }
        [Inject] public History History { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<RevealEffect>(ProcessEffect);
        }

        public void ProcessEffect(RevealEffect effect)
        {
            Entity target = Model.GetEntityById(effect.TargetId);
            if (target == null)
            {
                throw new EntityNotFoundException("Id: " + effect.TargetId);
            }

            if (target.HasComponent<FaceDown>())
            {
                RevealCard(target);
            }
        }

        private void RevealCard(Entity card)
        {
            card.RemoveComponent<FaceDown>();
            RevealRecord record = History.AddRecord<RevealRecord>();
            record.TargetId = card.Id;
        }
    }
}
