/*
 * On each DrawCardEffect, creates a dummy card, puts it into the effect's hand and records the
 * draw. No deck is consulted and no hand-size check is made.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Core.Utilities;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class DummyDrawCardSystem : EffectSystem
    {
        [Inject]
        public EntityModel Entities { private get; set; }

        [Inject]
        public HandModifier HandModifier { private get; set; }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public DummyCardFactory DummyCardFactory { private get; set; }

        public void RegisterEffectHandlers( EffectRouter router )
        {
            router.RegisterForEffect<DrawCardEffect>( this.ProcessEffect );
        }

        public void ProcessEffect(DrawCardEffect effect)
        {
            // The deck named by the effect is never read; a fresh dummy card stands in for the
            // drawn card.
            Entity card = DummyCardFactory.CreateDummyCard();
            Entity hand = Entities.GetEntityById(effect.HandId);
            HandModifier.AddCard(hand, card);

            RecordCardWasDrawn(card, effect);
        }

        private void RecordCardWasDrawn(Entity card, DrawCardEffect effect)
        {
            // This must be set before SetDataFromEffect, which copies the record's data from the
            // effect.
            effect.DrawnCardId = card.Id;
            History.AddRecord<DrawCardRecord>().SetDataFromEffect( effect );
        }
    }
}
