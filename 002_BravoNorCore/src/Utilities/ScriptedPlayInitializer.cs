/*
 * Converts scripted turn events into entities. Each ScriptedPlay entity holds a card guid and a
 * lane index. An OrderedScriptedPlays entity for each turn number and surprise flag lists the ids
 * of its plays in order, along with the ContinuePlaying flag. The dictionary keyed by TurnPhase
 * exists only for one call, so grouping happens only within a single call.
 */
using System.Collections.Generic;
using BravoNor.Core.Data;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    public class ScriptedPlayInitializer
    {
        [Inject]
        public EntityModel EntityModel { private get; set; }

        public virtual void InitializeScriptedPlays(NodeConfig nodeConfig)
        {
            var orderedScriptedPlaysPerTurn = new Dictionary<TurnPhase, OrderedScriptedPlays>();

            // Game events that are not ScriptedTurnEventConfig are skipped.
            foreach (var gameEvent in nodeConfig.GameEvents)
            {
                if (gameEvent is ScriptedTurnEventConfig turnConfig)
                {
                    var turnPhase = new TurnPhase
                    {
                        TurnNumber = turnConfig.TurnNumber,
                        IsSurprisePhase = turnConfig.PlayDuringSurprise
                    };
                    // Configs with an equal turn number and surprise flag share one
                    // OrderedScriptedPlays entity. Their plays are appended to the same list, and
                    // the ContinuePlaying value of the last such config wins.
                    var orderedScriptedPlaysForConfig = GetOrCreateOrderedScriptedPlaysForTurn(orderedScriptedPlaysPerTurn, turnPhase);
                    orderedScriptedPlaysForConfig.ContinuePlaying = turnConfig.ContinuePlaying;
                    orderedScriptedPlaysForConfig.PlayDuringSurprise = turnConfig.PlayDuringSurprise;

                    foreach (var play in turnConfig.Plays)
                    {
                        AddScriptedPlay(play, orderedScriptedPlaysForConfig);
                    }
                }
            }
        }

        public void AddScriptedPlayCardForNextTurn(int cardGuid, int laneIndex, int turn, bool playDuringSurprise = false)
        {
            var orderedScriptedPlaysPerTurn = new Dictionary<TurnPhase, OrderedScriptedPlays>();
            // Targets the turn after the given one, so passing turn 3 schedules the play for turn
            // 4.
            var turnPhase = new TurnPhase { TurnNumber = turn + 1, IsSurprisePhase = playDuringSurprise };
            var scriptedPlayEntity = EntityModel.CreateEntity();
            var scriptedPlay = scriptedPlayEntity.AddComponent<ScriptedPlay>();
            scriptedPlay.CardGuid = cardGuid;
            scriptedPlay.LaneIndex = laneIndex;

            // The dictionary is new on every call, so this always creates a new
            // OrderedScriptedPlays entity that holds only this one play.
            var orderedScriptedPlaysForConfig = GetOrCreateOrderedScriptedPlaysForTurn(orderedScriptedPlaysPerTurn, turnPhase);
            // ContinuePlaying is always true for a play added this way.
            orderedScriptedPlaysForConfig.ContinuePlaying = true;
            orderedScriptedPlaysForConfig.PlayDuringSurprise = playDuringSurprise;
            orderedScriptedPlaysForConfig.ScriptedPlayEntities.Add(scriptedPlayEntity.Id);
        }

        private void AddScriptedPlay(ScriptedPlayEventConfig play, OrderedScriptedPlays orderedScriptedPlaysForConfig)
        {
            var scriptedPlayEntity = EntityModel.CreateEntity();
            var scriptedPlay = scriptedPlayEntity.AddComponent<ScriptedPlay>();
            scriptedPlay.CardGuid = play.CardGuid;
            scriptedPlay.LaneIndex = play.LaneIndex;
            // Plays are appended in config order, and that order is what the OrderedScriptedPlays
            // entity records.
            orderedScriptedPlaysForConfig.ScriptedPlayEntities.Add(scriptedPlayEntity.Id);
        }

        private OrderedScriptedPlays GetOrCreateOrderedScriptedPlaysForTurn(Dictionary<TurnPhase, OrderedScriptedPlays> orderedScriptedPlays, TurnPhase turnPhase)
        {
            if (!orderedScriptedPlays.ContainsKey(turnPhase))
            {
                // The grouping entity is created the first time a key appears, with the turn
                // number and surprise flag copied from the key.
                var orderedScriptedPlaysForConfig = EntityModel.CreateEntity().AddComponent<OrderedScriptedPlays>();
                orderedScriptedPlaysForConfig.TurnNumber = turnPhase.TurnNumber;
                orderedScriptedPlaysForConfig.PlayDuringSurprise = turnPhase.IsSurprisePhase;
                orderedScriptedPlays[turnPhase] = orderedScriptedPlaysForConfig;
            }
            return orderedScriptedPlays[turnPhase];
        }
    }
}
