/*
 * Turns an extra attack effect into a lane attack. If the target entity exists, it queues an
 * AttackInLaneEffect after the current group. That effect has the same source and target, a copy
 * of the original context, and AttackAsFighter set. State-check effects are queued right after it.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems
{
    public class ExtraAttackSystem : EffectSystem
    {
        [Inject]
        public InstanceManager InstanceManager { private get; set; }
        [Inject]
        public EffectCollection EffectQueue { private get; set; }
        [Inject]
        public EntityModel Entities { private get; set; }
        [Inject]
        public StateCheckEffectAdder StateCheckEffectAdder { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<ExtraAttackEffect>(ProcessEffect);
        }
        
        public void ProcessEffect(ExtraAttackEffect effect)
        {
            Entity target = Entities.GetEntityById(effect.TargetId);
            // If no entity is found for TargetId, nothing is queued.
            if (target != null)
                AddAttackEffect(effect);
        }

        private void AddAttackEffect(Effect originalEffect)
        {
            var effect = InstanceManager.Acquire<AttackInLaneEffect>(true);
            effect.SourceId = originalEffect.SourceId;
            effect.TargetId = originalEffect.TargetId;
            effect.AttackAsFighter = true;
            // The context is copied into the acquired effect rather than shared by reference
            // assignment.
            effect.Context.CopyFrom(originalEffect.Context);
            EffectQueue.AddAfterCurrentGroup(effect);
            // State checks are requested after the attack has been added, so they follow it in the
            // after-current-group queue order.
            StateCheckEffectAdder.AddStateCheckEffectsAfterCurrentGroup();
        }
    }
}
