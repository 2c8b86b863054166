/*
 * Turns a face-up card into a gravestone: CardResetter removes its permanent components, and the
 * card is given FaceDown. An unknown target id throws EntityNotFoundException. A card that is
 * already FaceDown is skipped, so repeating the effect writes no second record. FaceDown is also
 * what makes DamageImmunitySystem cancel damage to the card.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class TurnIntoGravestoneSystem : EffectSystem
    {
        [Inject] public EntityModel Model { private get; set; }
        [Inject] public History History { private get; set; }
        [Inject] public CardResetter CardResetter { private get; set; }
        [Inject] public RecordDataCopier RecordDataCopier { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<TurnIntoGravestoneEffect>(ProcessEffect);
        }

        public void ProcessEffect(TurnIntoGravestoneEffect effect)
        {
            var card = Model.GetEntityById(effect.TargetId);
            if (card == null)
            {
                throw new EntityNotFoundException("Id: " + effect.TargetId);
            }

            if (!card.HasComponent<FaceDown>())
            {
                TurnCardIntoGravestone(card, effect);
            }
        }

        private void TurnCardIntoGravestone(Entity card, Effect effect)
        {
            CardResetter.RemovePermanentComponents(card);
            card.AddComponent<FaceDown>();

            var record = History.AddRecord<TurnIntoGravestoneRecord>();
            record.SetDefaultIdsFromEffect(effect);
            // The state is copied after the reset and the FaceDown change, so the record holds the
            // card as a gravestone.
            RecordDataCopier.CopyEntityStateToRecord(card, record.CardState);
        }
    }
}
