/*
 * Runs a separate interrupt timer for a player during the choose-target and superblock phases,
 * which share the same start and end handlers. The timer is added only when the player has
 * TimedTurns and no TurnTimer is running, so it never starts while TurnTimerSystem's timer is
 * active. Each add or removal writes a start or end record naming the player.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class TurnInterruptTimerSystem : EffectSystem
    {
        [Inject] public EntityModel Model { private get; set; }
        [Inject] public History History { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<ChooseTargetPhaseStartEffect>(ProcessPhaseInterruptStartEffect);
            router.RegisterForEffect<ChooseTargetPhaseEndEffect>(ProcessPhaseInterruptEndEffect);
            
            router.RegisterForEffect<SuperblockPhaseStartEffect>(ProcessPhaseInterruptStartEffect);
            router.RegisterForEffect<SuperblockPhaseEndEffect>(ProcessPhaseInterruptEndEffect);
        }

        private void ProcessPhaseInterruptStartEffect(Effect effect)
        {
            var player = Model.GetEntityById(effect.TargetId);

            if (ShouldAddTimer(player))
            {
                AddTimer(player);
            }
        }

        private static bool ShouldAddTimer(Entity player)
        {
            // Both conditions are needed: a player without TimedTurns never gets a timer, and a
            // player with a running TurnTimer is already being timed.
            return !player.HasComponent<TurnTimer>() && player.HasComponent<TimedTurns>();
        }

        private void ProcessPhaseInterruptEndEffect(Effect effect)
        {
            var player = Model.GetEntityById(effect.TargetId);

            // The end handler checks only for an existing TurnInterruptTimer, not for TimedTurns,
            // so any timer started earlier is removed and recorded.
            if (player.HasComponent<TurnInterruptTimer>())
            {
                RemoveTimer(player);
            }
        }

        private void AddTimer(Entity player)
        {
            player.AddComponent<TurnInterruptTimer>();
            var record = History.AddRecord<StartInterruptTimerRecord>();
            record.TargetId = player.Id;
        }

        private void RemoveTimer(Entity player)
        {
            player.RemoveComponent<TurnInterruptTimer>();
            var record = History.AddRecord<EndInterruptTimerRecord>();
            record.TargetId = player.Id;
        }
    }
}
