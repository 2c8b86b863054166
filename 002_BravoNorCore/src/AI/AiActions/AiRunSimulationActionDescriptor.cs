/*
 * Descriptor for running a simulation for one player, run by AiRunSimulationActionExecutor. It has
 * three flags named for main phase, surprise phase and target selection, plus a NumTurnsToFinish
 * count. Returning it to the pool resets every field to its default: PlayerId to -1, the flags to
 * false and the turn count to 0. A reused instance therefore carries no earlier settings.
 */
using System;
using BravoNor.Engine;

namespace BravoNor.Core.AI.AiActions
{
    public class AiRunSimulationActionDescriptor : AiActionDescriptor
    {
        public int PlayerId = -1;
        public bool SimulateAndScoreMainPhase;
        public bool SimulateAndScoreSurprisePhase;
        public bool SimulateAndScoreSelectTargets;
        public int NumTurnsToFinish;

        public override Type GetExecutorType()
        {
            return typeof(AiRunSimulationActionExecutor);
        }

        public override string ToDebugString()
        {
            return $"{{RunSimulation [player: {PlayerId}, sim main: {SimulateAndScoreMainPhase}, surprise: {SimulateAndScoreSurprisePhase}, targeting: {SimulateAndScoreSelectTargets}, turns: {NumTurnsToFinish}]}}";
        }

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            SimulateAndScoreMainPhase = SimulateAndScoreSurprisePhase = SimulateAndScoreSelectTargets = false;
            PlayerId = -1;
            NumTurnsToFinish = 0;
        }
    }
}
