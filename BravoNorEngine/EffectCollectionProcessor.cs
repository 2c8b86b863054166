using BravoNor.Engine.Effects;

namespace BravoNor.Engine
{
    // Routes effects from the front of the queue until an unresolved blocking effect, or the game is
    // lost or conceded. Such an effect is routed once, when it first reaches the front; a cancelled
    // one holds nothing.
    public class EffectCollectionProcessor
    {
        [Inject] public EffectRouter Router { private get; set; }

        public void ProcessEffects(EffectCollection effects)
        {
            while (!effects.IsEmpty())
            {
                Effect effect = effects.Peek();
                if (!effect.Routed)
                {
                    effect.Routed = true;
                    Router.Route(effect);
                }
                bool holdsQueue = effect is BlockingEffect ? !effect.IsResolved : effect is LoseEffect || effect is ConcedeEffect;
                if (holdsQueue && !effect.IsCancelled)
                {
                    return;
                }
                if (effects.Peek() != effect)
                {
                    continue;
                }
                effects.Shift();
            }
        }
    }
}
