/*
 * Stops the mulligan turn timers when the mulligan phase ends. Every player that has a TurnTimer
 * loses it, and one EndMulliganTimerRecord is added first. If no player has a timer, nothing is
 * recorded. This undoes the TurnTimer components added by the mulligan start handler.
 */
using BravoNor.Engine;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;
using System.Collections.Generic;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems
{
    public class EndMulliganTimerSystem : EffectSystem
    {
        [Inject]
        public History History { private get; set; }

        [Inject]
        public PlayerEntityFinder PlayerFinder { private get; set; }

        public void RegisterEffectHandlers( EffectRouter router )
        {
            router.RegisterForEffect<MulliganPhaseEndEffect>(this.HandleMulliganEnd);
        }

        private void HandleMulliganEnd(MulliganPhaseEndEffect effect)
        {
            var players = PlayerFinder.FindPlayerEntitiesWithComponent(typeof(TurnTimer));

            if(ShouldEndTimer(players))
            {
                EndTimer(players);
            }
        }

        private void EndTimer(IEnumerable<Entity> players)
        {
            // One record is written for the whole group, not one per player.
            History.AddRecord<EndMulliganTimerRecord>();

            foreach(var player in players)
            {
                player.RemoveComponent<TurnTimer>();
            }
        }

        /// <summary>
        /// An empty player set means no timer was started, so no end record is written.
        /// </summary>
        private bool ShouldEndTimer(ICollection<Entity> timedPlayers)
        {
            return timedPlayers.Count > 0;
        }
    }
}
