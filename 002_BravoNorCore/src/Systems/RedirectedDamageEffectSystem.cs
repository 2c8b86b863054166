/*
 * Turns a redirected damage effect into an ordinary DamageEffect taken from the pool and
 * deep-copied from it, with its source set to the redirect's original source, and adds that new
 * effect to the group currently being processed.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class RedirectedDamageEffectSystem : EffectSystem
    {
        [Inject] public EffectCollection EffectCollection { private get; set; }
        [Inject] public InstanceManager Instances { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<RedirectedDamageEffect>(ProcessEffect);
        }

        public void ProcessEffect(RedirectedDamageEffect effect)
        {
            DamageEffect damageEffect = Instances.Acquire<DamageEffect>();

            damageEffect.DeepCopyFrom(effect, Instances);
            damageEffect.SourceId = effect.OriginalSource;

            EffectCollection.AddToCurrentGroup(damageEffect);
        }
    }
}
