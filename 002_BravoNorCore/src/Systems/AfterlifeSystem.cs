/*
 * Intercepts discards from play. When the discarded entity has the Afterlife ability, the discard
 * is cancelled and a return-to-hand effect for the same target is queued in the current effect
 * group instead.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Entities;
using BravoNor.Engine.Queries;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems 
{   
    public class AfterlifeSystem : EffectSystem
    {   
        [Inject]
        public EntityModel Model { private get; set;}
        
        [Inject]
        public InstanceManager Instances { private get; set;}

        [Inject]
        public EffectCollection EffectCollection { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<DiscardFromPlayEffect>(ProcessEffect);
        }

        public void ProcessEffect(DiscardFromPlayEffect effect)
        {   
            var deadPlayEntity = Model.GetEntityById(effect.TargetId);

            if(EntityUtils.HasGrantableAbility<Afterlife>(deadPlayEntity))
            {
                // Cancelling stops the discard itself, and the entity leaves play through the
                // queued return-to-hand effect instead.
                effect.Cancel();
                
                // Removing Afterlife means a later discard of this entity goes through unless
                // Afterlife is granted again. Clearing MarkedForDeath and Dead removes the
                // entity's pending death state before it returns to hand.
                deadPlayEntity.RemoveComponent<Afterlife>();
                deadPlayEntity.RemoveComponent<MarkedForDeath>();
                deadPlayEntity.RemoveComponent<Dead>();

                ReturnToHandFromPlayEffect returnToHandEffect = Instances.Acquire<ReturnToHandFromPlayEffect>();
                returnToHandEffect.TargetId = effect.TargetId;

                EffectCollection.AddToCurrentGroup(returnToHandEffect);
            }
        }
    }
}
