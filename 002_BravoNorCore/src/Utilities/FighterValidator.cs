/*
 * Checks the lane targets of a fighter play; a card without Health passes untouched. A fighter
 * play needs at least one target, and every target must be a lane that accepts the card for the
 * playing player. Each failure adds one ServiceFailure and returns false.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Extensions;
using strange.extensions.injector.api;

namespace BravoNor.Core.Utilities
{
    public class FighterValidator : Validator, Poolable
    {
        [Inject]
        public EntityModel EntityModel { private get; set; }

        [Inject]
        public CardTypeUtils CardTypeUtils { private get; set; }

        /// <summary>
        /// Set at the start of each Validate call. The private helpers report into it instead of
        /// taking the list as a parameter.
        /// </summary>
        private PoolableList<ServiceFailure> Errors;

        public bool Validate(Play play, PoolableList<ServiceFailure> errors)
        {
            Errors = errors;

            if (IsNotAFighter(play.CardId))
            {
                return true;
            }

            return TargetsAreValid(play);
        }

        private bool IsNotAFighter(int cardId)
        {
            return !CardTypeUtils.IsFighterCard(cardId);
        }

        private bool TargetsAreValid(Play play)
        {
            if (!play.HasTargets())
            {
                Errors.Add(ServiceFailure.NoTargets);
                return false;
            }
            return AllTargetsWillAcceptCard(play);
        }

        private bool AllTargetsWillAcceptCard(Play play)
        {
            var isTeamupCard = CardTypeUtils.IsTeamup(play.CardId);
            // Stops at the first lane that refuses the card, so only that lane's failure is
            // recorded.
            foreach (var targetid in play.Targets)
            {
                if (!TargetWillAcceptCard(targetid, play.PlayerId, isTeamupCard))
                {
                    return false;
                }
            }
            return true;
        }

        private bool TargetWillAcceptCard(int targetid, int playerId, bool isTeamupCard)
        {
            var targetEntity = EntityModel.GetEntityById(targetid);
            if (targetEntity == null || !targetEntity.HasComponent<Lane>())
            {
                Errors.Add(ServiceFailure.InvalidLane);
                return false;
            }
            var lane = targetEntity.GetComponent<Lane>();
            // A player holds at most two fighters in one lane.
            if (lane.GetNumFightersForPlayer(playerId) >= 2)
            {
                Errors.Add(ServiceFailure.ContainsMaximumFighters);
                return false;
            }
            // -1 means the player has no fighter in this lane yet, so the card may go there.
            var frontFighter = lane.GetFrontFighterForPlayer(playerId);
            if (frontFighter == -1)
            {
                return true;
            }

            var tryingToAddTeamup = isTeamupCard;
            var teamingup = CardTypeUtils.IsTeamup(frontFighter);

            // With one fighter already present, the pair is allowed only if the new card or the
            // front fighter is a team-up. Example: a plain fighter played behind a plain front
            // fighter fails with CannotOccupyLane.
            if (!tryingToAddTeamup && !teamingup)
            {
                Errors.Add(ServiceFailure.CannotOccupyLane);
                return false;
            }
            return true;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }
    }
}
