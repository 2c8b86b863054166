/*
 * Draws a card chosen from a subset into a hand. The card is not taken from a deck; a new card
 * entity is created for it. When the hand is below its maximum, CardFromSubsetFinder picks a card
 * guid, the factory creates the entity, HandModifier adds it, and a DrawCardRecord is written to
 * History. Each step can end quietly: a full hand, no matching card, or a null entity stop the
 * draw with no record.
 */
using BravoNor.Engine;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Components;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class DrawCardFromSubsetSystem : EffectSystem
    {
        [Inject]
        public CardEntityFactory CardFactory { private get; set; }

        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public HandModifier HandModifier { private get; set; }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public CardFromSubsetFinder CardFromSubsetFinder { private get; set; }

        public void RegisterEffectHandlers( EffectRouter router )
        {
            router.RegisterForEffect<DrawCardFromSubsetEffect>( this.ProcessEffect );
        }

        private void ProcessEffect(DrawCardFromSubsetEffect effect)
        {
            Entity handEntity = Model.GetEntityById( effect.HandId );
            Hand hand = handEntity.GetComponent<Hand>();

            // A full hand skips the draw entirely, with no burned card and no record.
            if( hand.ContainsLessThanMaximum() )
            {
                DrawCard( effect, handEntity );
            }
        }

        private void DrawCard(DrawCardFromSubsetEffect effect, Entity handEntity)
        {
            int drawnCardGuid = CardFromSubsetFinder.FindCard(effect.Subset);
            // The finder returns -1 when no card in the subset qualifies.
            if(drawnCardGuid == -1)
            {
                return;
            }
            Entity cardEntity = CardFactory.CreateCardEntityWithDefaultOwner( drawnCardGuid );
            if(cardEntity != null)
            {
                AddCardToHand(effect, handEntity, cardEntity);
            }
        }

        private void AddCardToHand(DrawCardFromSubsetEffect effect, Entity handEntity, Entity cardEntity)
        {
            HandModifier.AddCard( handEntity, cardEntity );

            // DrawnCardId is set on the effect before recording, because the record reads its card
            // id from the effect.
            effect.DrawnCardId = cardEntity.Id;

            RecordCardWasDrawn( effect );
        }

        private void RecordCardWasDrawn( DrawCardFromSubsetEffect effect )
        {
            DrawCardRecord record = History.AddRecord<DrawCardRecord>();

            record.CardId = effect.DrawnCardId;
            record.HandId = effect.HandId;

            // Called after CardId and HandId are set, so the remaining ids of the record come from
            // the effect.
            record.SetDefaultIdsFromEffect( effect );
        }
    }
}
