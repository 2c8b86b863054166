/*
 * Starts mulligan turn timers when the mulligan phase begins. The players with a Mulligan
 * component are collected. If at least one of them has TimedTurns, a StartMulliganTimerRecord is
 * added and every mulligan player gets a TurnTimer. The end handler later removes these timers.
 */
using BravoNor.Engine;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;
using System.Collections.Generic;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems
{
    public class StartMulliganTimerSystem : EffectSystem
    {
        [Inject]
        public History History { private get; set; }

        [Inject]
        public PlayerEntityFinder PlayerFinder { private get; set; }

        public void RegisterEffectHandlers( EffectRouter router )
        {
            router.RegisterForEffect<MulliganPhaseStartEffect>(this.HandleMulliganStart);
        }

        private void HandleMulliganStart(MulliganPhaseStartEffect effect)
        {
            var potentialTimedPlayers = PlayerFinder.FindPlayerEntitiesWithComponent(typeof(Mulligan));

            if(ShouldStartTimer(potentialTimedPlayers))
            {
                StartTimer(potentialTimedPlayers);
            }
        }

        /// <summary>
        /// One timed player is enough to start timers for the whole group, and an empty group
        /// returns false.
        /// </summary>
        private bool ShouldStartTimer(IEnumerable<Entity> mulliganPlayers)
        {
            foreach(var player in mulliganPlayers)
            {
                if(player.HasComponent<TimedTurns>())
                {
                    return true;
                }
            }
            return false;
        }

        private void StartTimer(IEnumerable<Entity> mulliganPlayers)
        {
            // The record is written once before the timers are added.
            History.AddRecord<StartMulliganTimerRecord>();
            foreach(var player in mulliganPlayers)
            {
                // Every mulligan player gets a timer here, including players without TimedTurns,
                // once any player has it.
                player.AddComponent<TurnTimer>();
            }
        }
    }
}
