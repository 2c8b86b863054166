/*
 * Queues the state checks into the EffectCollection as three groups: death checking alone, frenzy
 * checking together with resetting lane combat history, then superblock checking.
 * AddStateCheckEffects passes each group to AddGroup, while the other method uses
 * AddAfterCurrentGroup. Every call acquires new effect instances from the InstanceManager pool, so
 * the two methods never share instances.
 */
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using strange.extensions.injector.api;

namespace BravoNor.Core.Utilities
{
    public class StateCheckEffectAdder
    {
        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        public virtual void AddStateCheckEffects()
        {
            var checkDeath = Instances.Acquire<CheckDeathEffect>();
            var checkFrenzy = Instances.Acquire<CheckFrenzyEffect>();
            var resetCombatHistory = Instances.Acquire<ResetLaneCombatHistoryEffect>();
            var checkSuperBlock = Instances.Acquire<CheckSuperBlockEffect>();

            Effects.AddGroup(checkDeath);
            Effects.AddGroup(checkFrenzy, resetCombatHistory);
            Effects.AddGroup(checkSuperBlock);
        }

        public virtual void AddStateCheckEffectsAfterCurrentGroup()
        {
            var checkDeath = Instances.Acquire<CheckDeathEffect>();
            var checkFrenzy = Instances.Acquire<CheckFrenzyEffect>();
            var resetCombatHistory = Instances.Acquire<ResetLaneCombatHistoryEffect>();
            var checkSuperBlock = Instances.Acquire<CheckSuperBlockEffect>();

            Effects.AddAfterCurrentGroup(checkDeath);
            Effects.AddAfterCurrentGroup(checkFrenzy, resetCombatHistory);
            Effects.AddAfterCurrentGroup(checkSuperBlock);
        }
    }
}
