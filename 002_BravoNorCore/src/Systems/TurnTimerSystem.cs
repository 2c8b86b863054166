/*
 * Runs the normal turn timer for players with TimedTurns. The plant main, zombie main and surprise
 * phase starts add a TurnTimer stamped with the current Clock time, and a player phase end removes
 * it; each step writes a start or end record. Players without TimedTurns are ignored at both ends.
 * TurnInterruptTimerSystem checks for this TurnTimer to decide whether to start its own interrupt
 * timer.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class TurnTimerSystem : EffectSystem
    {
        [Inject] public EntityModel Model { private get; set; }
        [Inject] public Clock Clock { private get; set; }
        [Inject] public History History { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<PlantMainPhaseStartEffect>(ProcessPhaseStartEffect);
            router.RegisterForEffect<ZombieMainPhaseStartEffect>(ProcessPhaseStartEffect);
            router.RegisterForEffect<SurprisePhaseStartEffect>(ProcessPhaseStartEffect);

            router.RegisterForEffect<PlayerPhaseEndEffect>(ProcessPhaseEndEffect);
        }

        private void ProcessPhaseStartEffect(Effect effect)
        {
            var player = Model.GetEntityById(effect.TargetId);

            if (HasTimedTurns(player))
            {
                AddTurnTimer(player);
            }
        }

        private void ProcessPhaseEndEffect(Effect effect)
        {
            var player = Model.GetEntityById(effect.TargetId);

            if(HasTimedTurns(player))
            {
                RemoveTurnTimer(player);
            }
        }

        private bool HasTimedTurns(Entity player)
        {
            return player.HasComponent<TimedTurns>();
        }

        private void AddTurnTimer(Entity player)
        {
            var turnTimer = player.AddComponent<TurnTimer>();
            // The start time comes from the injected Clock at the moment the phase starts, and it
            // is the only field this system sets on the timer.
            turnTimer.StartTime = Clock.GetCurrentTime();
            var record = History.AddRecord<StartTurnTimerRecord>();
            record.TargetId = player.Id;
        }

        private void RemoveTurnTimer(Entity player)
        {
            player.RemoveComponent<TurnTimer>();
            var record = History.AddRecord<EndTurnTimerRecord>();
            record.TargetId = player.Id;
        }
    }
}
