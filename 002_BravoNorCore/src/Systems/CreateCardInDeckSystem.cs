/*
 * Creates copies of one card and places them in the deck of the player named by the effect. When a
 * CreateCardInDeckEffect is routed here, the target player's deck entity is looked up once, then
 * each new card comes from the card factory and is handed to the deck modifier at the effect's
 * position.
 */
using BravoNor.Engine;
using BravoNor.Core.Utilities;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Utils;

namespace BravoNor.Core.Systems
{
    public class CreateCardInDeckSystem : EffectSystem
    {
        [Inject]
        public CardEntityFactory CardFactory { private get; set; }

        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public DeckModifier DeckModifier { private get; set; }

        public void RegisterEffectHandlers( EffectRouter router )
        {
            router.RegisterForEffect<CreateCardInDeckEffect>( this.ProcessEffect );
        }

        private void ProcessEffect(CreateCardInDeckEffect effect)
        {
            // The deck is resolved once from the target player before the loop, so every copy
            // lands in the same deck.
            Entity deck = Model.GetEntityById( effect.TargetId ).GetDeckEntityFromPlayer( Model );

            // An AmountToCreate of zero or less skips the loop and creates nothing.
            for( int i = 0; i < effect.AmountToCreate; i++ )
            {
                Entity card = CreateCard(effect);
                
                // A null card from the factory is skipped, so fewer than AmountToCreate cards can
                // be added without any error.
                if(card != null)
                {
                    // Every copy uses the same DeckPosition, so with an amount of 3 the same
                    // position is asked for three times.
                    DeckModifier.AddCardToPosition( card.Id, deck.Id, effect.DeckPosition );
                }
            }
        }

        private Entity CreateCard( CreateCardInDeckEffect effect )
        {
            return CardFactory.CreateCardEntityWithDefaultOwner( effect.CardGuid );
        }
    }
}
