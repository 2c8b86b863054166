/*
 * Checks that every targeted lane can take the played card for the card's owner. A card without an
 * Owner fails, and so does any target without a Lane component. A lane passes when the owner has
 * no fighter list there. Otherwise the lane must hold fewer than two of the owner's fighters and
 * not already hold this card, and either the card or the first listed fighter must be a team-up.
 * Failures here return false without adding to the errors list.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Extensions;
using strange.extensions.injector.api;

namespace BravoNor.Core.Utilities
{
    public class OpenLaneValidator : Validator, Poolable
    {
        [Inject]
        public EntityModel EntityModel { private get; set; }


        public bool Validate(Play play, PoolableList<ServiceFailure> errors)
        {
            var cardEntity = EntityModel.GetEntityById(play.CardId);
            var cardOwnerComponent = cardEntity.GetComponent<Owner>();
            if (cardOwnerComponent == null)
            {
                return false;
            }
            var cardOwnerId = cardOwnerComponent.OwnerId;
            foreach (var laneId in play.Targets)
            {
                var lane = EntityModel.GetEntityById(laneId).GetComponent<Lane>();
                if (!IsValidLane(lane, cardEntity, cardOwnerId))
                {
                    return false;
                }
            }

            return true;
        }

        private bool IsValidLane(Lane lane, Entity cardEntity, int cardOwnerId)
        {
            if (lane == null)
            {
                return false;
            }

            var fightersForPlayer = lane.GetFightersForPlayer(cardOwnerId);
            if (fightersForPlayer == null)
            {
                return true;
            }

            return IsValidCardForOtherFightersInLane(cardEntity, fightersForPlayer);
        }

        private bool IsValidCardForOtherFightersInLane(Entity cardEntity, IList<int> fighterIds)
        {
            if (fighterIds.Count >= 2)
            {
                return false;
            }

            // Refuses a card that the lane already lists among the owner's fighters.
            if(fighterIds.Contains(cardEntity.Id))
            {
                return false;
            }

            if (cardEntity.HasComponent<Teamup>())
            {
                return true;
            }

            return EntityModel.GetEntityById(fighterIds[0]).HasComponent<Teamup>();
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }
    }
}
