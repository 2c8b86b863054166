/*
 * Handles CanPlayFighterInSurprisePhaseEffect by adding the CanPlayFighterInSurprisePhase
 * component to the target entity, and changes nothing else.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Entities;
using BravoNor.Engine.Queries;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems 
{   
    public class CanPlayFighterInSurprisePhaseSystem : EffectSystem
    {
        [Inject]
        public EntityModel Model { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<CanPlayFighterInSurprisePhaseEffect>(ProcessEffect);
        }

        private void ProcessEffect(CanPlayFighterInSurprisePhaseEffect effect)
        {
            var playFighterEntity = Model.GetEntityById(effect.TargetId);
            
            // A target id that resolves to no entity is ignored. The HasComponent check keeps a
            // repeated effect from adding the component a second time.
            if(playFighterEntity != null && !playFighterEntity.HasComponent<CanPlayFighterInSurprisePhase>())
            {
                playFighterEntity.AddComponent<CanPlayFighterInSurprisePhase>();
            }
        }
    }
}
