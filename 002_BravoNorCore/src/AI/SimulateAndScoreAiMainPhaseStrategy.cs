using BravoNor.Core.AI.AiActions;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using strange.extensions.injector.api;

namespace BravoNor.Core.AI
{
	public class SimulateAndScoreAiMainPhaseStrategy : AiMainPhaseStrategy
	{
		[Inject]
		public SimulateAndScoreStrategyEnqueuer SimulateAndScoreStrategyEnqueuer { private get; set; }
		
		[Inject]
		public AiConfigurationFactory AiConfigurationFactory { private get; set; }
		
		[Inject]
		public EntityModel EntityModel { private get; set; }
		
		public override void EnqueueAiActions(int playerId, AiActionQueue queue)
		{
			if (AiConfigurationFactory.GetAiConfigurationForFaction(FactionUtils.GetFactionType(EntityModel, playerId)).ReserveSurpriseCards())
			{
				// Play a card that can only be played in the regular main play -> save surprise cards for surprise play
				SimulateAndScoreStrategyEnqueuer.EnqueueAiActions<AiEndTurnActionDescriptor, AiPlayOrSaveSurpriseCardActionDescriptor>(playerId, queue);
			}
			else
			{
				// Play any playable card
				SimulateAndScoreStrategyEnqueuer.EnqueueAiActions<AiEndTurnActionDescriptor, AiPlayCardActionDescriptor>(playerId, queue);
			}
		}
	}
}
