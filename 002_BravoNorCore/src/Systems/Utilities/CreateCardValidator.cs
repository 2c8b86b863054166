/*
 * Checks whether placing a card in a lane would be legal. It builds a pooled Play holding the
 * card, its order in the lane, the player and the lane as the only target. It runs that Play
 * through the lane validator and returns the validator's answer. The failure list is collected and
 * then discarded.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Systems.Utilities
{
	public class CreateCardValidator
	{
		[Inject]
		public InstanceManager Instances
		{
			private get;
			set;
		}

		[Inject]
		public ValidatorFactory ValidatorFactory
		{
			private get;
			set;
		}

        public bool CanPlayCard(LanePlacementData placement)
        {
            Play play = Instances.Acquire<Play>(true);
            play.CardId = placement.CardId;
            play.OrderInTargetLocation = placement.OrderInLane;
            play.PlayerId = placement.PlayerId;
            play.Targets.Add(placement.LaneId);

            PoolableList<ServiceFailure> failures = Instances.Acquire<PoolableList<ServiceFailure>>(true);
            Validator validator = ValidatorFactory.CreateLaneValidator();
            bool canPlay = validator.Validate(play, failures);

            // The Play, the failure list and the validator all go back to the pool after the
            // result has been read.
            Instances.Return(play);
            Instances.Return(failures);
            Instances.Return(validator);
            return canPlay;
        }
	}
}
