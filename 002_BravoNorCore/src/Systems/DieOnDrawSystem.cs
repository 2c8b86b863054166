/*
 * Checks the drawing deck on every DrawCardEffect. If the deck holds no more cards than its
 * minimum size, a DeathByDeckEffect is queued in the current effect group. This system does not
 * decide who loses; that is left to the handler of DeathByDeckEffect.
 */
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems
{
    public class DieOnDrawSystem : EffectSystem
    {
        [Inject]
        public EntityModel Entities { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        public void RegisterEffectHandlers( EffectRouter router )
        {
            router.RegisterForEffect<DrawCardEffect>( this.ProcessEffect );
        }

        public void ProcessEffect(DrawCardEffect effect)
        {
            Entity deckEntity = Entities.GetEntityById( effect.DeckId );
            Deck deck = deckEntity.GetComponent<Deck>();
            OrderedCardPool pool = deckEntity.GetComponent<OrderedCardPool>();

            // The check runs on the deck as it is when the draw effect reaches this system.
            if(!HasCardsInDeck(deck, pool))
            {
                AddDeathByDeckEffect();
            }
        }

        private void AddDeathByDeckEffect()
        {
            DeathByDeckEffect effect = Instances.Acquire<DeathByDeckEffect>( true );
            // The death effect is added to the current group instead of a later one, so it
            // resolves together with the draw that caused it.
            Effects.AddToCurrentGroup( new Effect[] { effect } );
        }

        /// <summary>
        /// The comparison is strict, so a deck at exactly its minimum size counts as empty. With
        /// MinimumSize 0 and no cards, 0 &gt; 0 is false and the death effect is queued.
        /// </summary>
        private bool HasCardsInDeck(Deck deck, OrderedCardPool pool)
        {
            return pool.CardIds.Count > deck.MinimumSize;
        }
    }
}
