/*
 * Removes the player's CanPlayFighterInSurprisePhase component when that player plays a card or
 * when a player phase ends for them, so the permission lasts at most until the first of these
 * events. Effects whose player id finds no entity are ignored.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Components;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems
{
    public class RemoveCanPlayFighterInSurprisePhaseSystem : EffectSystem
    {
        [Inject] public EntityModel Model { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<PlayCardEffect>(ProcessPlayCardEffect);
            router.RegisterForEffect<PlayerPhaseEndEffect>(ProcessPlayerPhaseEndEffect);
        }

        private void ProcessPlayCardEffect(PlayCardEffect effect)
        {
            var player = Model.GetEntityById(effect.PlayerId);
            if (player != null)
            {
                RemoveCanPlayFighterInSurprisePhase(player);
            }
        }

        private void ProcessPlayerPhaseEndEffect(PlayerPhaseEndEffect effect)
        {
            var player = Model.GetEntityById(effect.TargetId);
            if (player != null)
            {
                RemoveCanPlayFighterInSurprisePhase(player);
            }
        }

        private void RemoveCanPlayFighterInSurprisePhase(Entity player)
        {
            // The HasComponent check means a second event for the same player, after the component
            // is already gone, does nothing.
            if (player.HasComponent<CanPlayFighterInSurprisePhase>())
            {
                player.RemoveComponent<CanPlayFighterInSurprisePhase>();
            }
        }
    }
}
