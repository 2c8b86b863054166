/*
 * Allows a play only on the player's own turn and only during the play-card or play-superblock
 * phase.
 */
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using strange.extensions.injector.api;

namespace BravoNor.Core.Utilities
{
    public class PlayerTurnValidator : Validator, Poolable
    {
        [Inject]
        public GameStateUtils GameStateUtils { private get; set; }

        public bool Validate(Play play, PoolableList<ServiceFailure> errors)
        {
            var isTurn = GameStateUtils.IsPlayerTurn(play.PlayerId);

            // Both checks always run and each adds its own error. A play that fails both reports
            // IsNotPlayersTurn and IsNotTimedTurnPhase together.
            if (!isTurn)
            {
                errors.Add(ServiceFailure.IsNotPlayersTurn);
            }

            var isTimedPhase = GameStateUtils.IsPlayCardPhase() || GameStateUtils.IsPlaySuperblockPhase();
            if (!isTimedPhase)
            {
                errors.Add(ServiceFailure.IsNotTimedTurnPhase);
            }

            return isTurn && isTimedPhase;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }
    }
}
