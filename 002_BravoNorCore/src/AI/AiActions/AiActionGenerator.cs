/*
 * Picks the AI's next moves for whichever blocking effect is on top of the effect collection, and
 * pushes action descriptors into the AiActionQueue for executors to run later. Target-choice,
 * superblock and mulligan effects go straight to a strategy chosen by AiStrategyDecider. Main and
 * surprise phases first consult the scripted plays for the current turn. They fall back to a
 * strategy only when no scripted card play or end-turn action was enqueued. Generation is timed
 * with a PerfTracker event started on entry.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Performance;

namespace BravoNor.Core.AI.AiActions
{
    // Determines what the AI should do for the current blocking effect and
    // enqueues one or several AI actions into the AI queue.
    public class AiActionGenerator
    {
        [Inject] public EffectCollection Effects { private get; set; }
        [Inject] public ScriptedPlayFinder ScriptedPlayFinder { private get; set; }
        [Inject] public AiActionQueue AiActionQueue { private get; set; }
        [Inject] public InstanceManager InstanceManager { private get; set; }
        [Inject] public AiStrategyDecider AiStrategyDecider { private get; set; }
        [Inject] public PerfTracker PerfTracker { private get; set; }

        /// <summary>
        /// Dispatches on the runtime type of the top blocking effect, and an effect matching none
        /// of the five kinds enqueues nothing. Every branch except the mulligan one acts for the
        /// effect's TargetId, while the mulligan branch uses the aiPlayerId argument.
        /// </summary>
        public virtual void EnqueueAiActions(int aiPlayerId)
        {
            PerfTracker.StartEvent(typeof(BravoNor.Core.Application.PerfCategories.AI), typeof(AiActionGenerator), "Generating Actions");
            var blockingEffect = Effects.Peek();
            var playerId = blockingEffect.TargetId;
            var selectTargetEffect = blockingEffect as ChooseTargetBlockingEffect;
            if (selectTargetEffect != null)
            {
                AiStrategyDecider.ChooseSelectTargetStrategy(playerId).EnqueueActions(playerId, selectTargetEffect, AiActionQueue);
            }
            else if (blockingEffect is MainPhaseBlockingEffect)
            {
                // The boolean argument is the only difference between the main-phase and
                // surprise-phase lookups of scripted plays.
                var orderedScriptedPlaysForTurn = ScriptedPlayFinder.FindOrderedScriptedPlaysForCurrentTurn(false);
                // A true result means a scripted card play or an end-turn action is already
                // queued, so no strategy runs for this effect.
                if (TryPlayScriptedEvents(orderedScriptedPlaysForTurn, playerId)) return;
                
                AiStrategyDecider.ChooseMainPhaseStrategy(playerId).EnqueueAiActions(playerId, AiActionQueue);
            }
            else if (blockingEffect is SurprisePhaseBlockingEffect)
            {
                var orderedScriptedPlaysForTurn = ScriptedPlayFinder.FindOrderedScriptedPlaysForCurrentTurn(true);
                if (TryPlayScriptedEvents(orderedScriptedPlaysForTurn, playerId)) return;

                AiStrategyDecider.ChooseSurprisePhaseStrategy(playerId).EnqueueAiActions(playerId, AiActionQueue);
            } 
            else if (blockingEffect is SuperblockPhaseBlockingEffect)
            {
                AiStrategyDecider.ChoosePlaySuperblockStrategy(playerId).EnqueueAiActions(playerId, AiActionQueue);
            }
            else if (blockingEffect is MulliganPhaseBlockingEffect)
            {
                EnqueuMulliganPhaseStrategyFor(aiPlayerId);
            }

            PerfTracker.EndEvent();
        }

        private void EnqueuMulliganPhaseStrategyFor(int playerId)
        {
            AiStrategyDecider.ChooseMulliganPhaseStrategy(playerId).EnqueueAiActions(playerId, AiActionQueue);
        }

        /// <summary>
        /// Returns true only when it enqueued something. A pending scripted play is marked Executed
        /// before its valid plays are searched, so the flag is set even when no valid play turns
        /// up. When no card play is enqueued and the script does not continue playing, an end-turn
        /// action for playerId is queued instead. A null script, or a continuing script with no
        /// play, returns false.
        /// </summary>
        private bool TryPlayScriptedEvents(OrderedScriptedPlays orderedScriptedPlaysForTurn, int playerId)
        {
            if (orderedScriptedPlaysForTurn != null)
            {
                var scriptedPlay = ScriptedPlayFinder.FindNextUnexecutedScriptedPlay(orderedScriptedPlaysForTurn);
                if (scriptedPlay != null)
                {
                    scriptedPlay.Executed = true;
                    var possiblePlays = ScriptedPlayFinder.FindValidPlaysForScriptedPlay(scriptedPlay, playerId);
                    if (possiblePlays.Count > 0)
                    {
                        var play = ScriptedPlayFinder.FindBestPlayForScriptedPlay(scriptedPlay, possiblePlays);

                        var playAction = InstanceManager.Acquire<AiPlayCardActionDescriptor>();
                        // The chosen play is deep-copied into a freshly acquired Play, so the
                        // queued action keeps its own data after every candidate in possiblePlays
                        // is returned to the pool below.
                        var playClone = InstanceManager.Acquire<Play>();
                        playClone.DeepCopyFrom(play, InstanceManager);
                        playAction.Play = playClone;
                        AiActionQueue.EnqueueAction(playAction);
                        foreach (var eachPlay in possiblePlays)
                        {
                            InstanceManager.Return(eachPlay);
                        }

                        return true;
                    }
                }
                // Reached when there was no unexecuted scripted play or the one found had no valid
                // plays.
                if (!orderedScriptedPlaysForTurn.ContinuePlaying)
                {
                    var endAction = InstanceManager.Acquire<AiEndTurnActionDescriptor>();
                    endAction.PlayerId = playerId;
                    AiActionQueue.EnqueueAction(endAction);
                    return true;
                }
            }
            return false;
        }
    }
}
