/*
 * Superblock-phase strategy that hands off to SimulateAndScoreStrategyEnqueuer, so playing the
 * superblock card is scored against keeping it, with keeping used as the end action.
 */
using BravoNor.Core.AI.AiActions;

namespace BravoNor.Core.AI
{
	public class SimulateAndScoreAiSuperblockPhasePhaseStrategy : AiSuperblockPhaseStrategy
	{
		[Inject]
		public SimulateAndScoreStrategyEnqueuer SimulateAndScoreStrategyEnqueuer { private get; set; }
		
		public void EnqueueAiActions(int playerId, AiActionQueue queue)
		{
			// Score playing or keeping the superblock card through simulation
			SimulateAndScoreStrategyEnqueuer.EnqueueAiActions<AiKeepSuperblockCardActionDescriptor, AiPlaySuperblockCardActionDescriptor>(playerId, queue);
		}
	}
}
