using System.Collections.Generic;
using System.Text;
using BravoNor.Engine;

namespace BravoNor.Core.AI.AiActions
{
    ///<summary>
    /// This simulates all of the actions in the input list, which should presumably be of identical kinds.
    /// As they simulate, it creates a score, and then stores the index of the highest scoring action in the context for later
    /// execution.
    /// </summary>
    public class AiScoreActionsAndStoreBestInContextDescriptor : AiActionDescriptor
    {
        public int PlayerId = -1;
        public bool SimulateAndScoreMainPhase;
        public bool SimulateAndScoreSurprisePhase;
        public bool SimulateAndScoreTargeting;
        public int NumTurnsToFinish;
        private readonly List<AiActionDescriptor> ActionsToSimulate = new List<AiActionDescriptor>();

        public void AddAction(AiActionDescriptor actionDescriptor)
        {
            ActionsToSimulate.Add(actionDescriptor);
        }

        public int GetActionCount()
        {
            return ActionsToSimulate.Count;
        }

        public AiActionDescriptor GetActionAt(int index)
        {
            return ActionsToSimulate[index];
        }

        public override System.Type GetExecutorType()
        {
            return typeof(AiScoreActionsAndStoreBestInContextExecutor);
        }

        public override string ToDebugString()
        {
            var sb = new StringBuilder();
            foreach (var action in ActionsToSimulate)
            {
                sb.Append(action.ToDebugString());
            }
            return string.Format("{{ScoreAndStoreBest [{0} actions: {1}]}}", ActionsToSimulate.Count, sb);
        }

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            ActionsToSimulate.Clear();
            PlayerId = -1;
            SimulateAndScoreMainPhase = SimulateAndScoreSurprisePhase = SimulateAndScoreTargeting = false;
            NumTurnsToFinish = 0;
        }
    }
}
