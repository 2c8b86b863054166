/*
 * Moves cards from limbo to a discard pile. On each MoveToDiscardPileEffect, a target that has the
 * InLimbo component is taken out of limbo, reset without a history record, and added to the pile
 * named by the effect. Targets not in limbo are left alone.
 */
using BravoNor.Engine;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems
{
    public class MoveToDiscardPileSystem : EffectSystem
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public DiscardPileModifier DiscardPileModifier { private get; set; }

        [Inject]
        public CardResetter CardResetter { private get; set; }

        public void RegisterEffectHandlers( EffectRouter router )
        {
            router.RegisterForEffect<MoveToDiscardPileEffect>( this.ProcessEffect );
        }

        private void ProcessEffect(MoveToDiscardPileEffect effect)
        {
            Entity target = Model.GetEntityById( effect.TargetId );

            // Only cards in limbo are discarded, so a card already moved elsewhere is not moved
            // again.
            if(ShouldDiscard(target))
            {
                DiscardCard(effect, target);
            }
        }

        private void DiscardCard(MoveToDiscardPileEffect effect, Entity target)
        {
            // InLimbo is removed before the reset and the pile insert, so the card is never in
            // limbo and in the pile at once.
            target.RemoveComponent<InLimbo>();
            CardResetter.ResetWithoutRecord(target);
            DiscardPileModifier.AddCard(target.Id, effect.DiscardPileId);
        }

        private static bool ShouldDiscard(Entity target)
        {
            return target.HasComponent<InLimbo>();
        }
    }
}
