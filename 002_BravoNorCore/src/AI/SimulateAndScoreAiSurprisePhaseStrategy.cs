/*
 * Surprise-phase strategy that delegates to SimulateAndScoreStrategyEnqueuer with ordinary
 * play-card descriptors, so valid plays are weighed against ending the turn.
 */
using BravoNor.Core.AI.AiActions;

namespace BravoNor.Core.AI
{
	public class SimulateAndScoreAiSurprisePhaseStrategy : AiMainPhaseStrategy
	{
		[Inject]
		public SimulateAndScoreStrategyEnqueuer SimulateAndScoreStrategyEnqueuer { private get; set; }
		
		public override void EnqueueAiActions(int playerId, AiActionQueue queue)
		{
			// Play any playable card
			SimulateAndScoreStrategyEnqueuer.EnqueueAiActions<AiEndTurnActionDescriptor, AiPlayCardActionDescriptor>(playerId, queue);
		}
	}
}
