using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using strange.extensions.injector;

namespace BravoNor.Core.Utilities
{
    public class MulliganValidator
    {
        [Inject]
        public EntityModel EntityModel { private get; set; }

        public virtual ServiceFailure ValidateMulligan(Play data)
        {
            var entity = EntityModel.GetEntityById(data.CardId);
            if (!entity.HasComponent<InitialDraw>())
            {
                // Card is not a mulligan card
                return ServiceFailure.InvalidMulliganCard;
            }

            var ownerComp = entity.GetComponent<Owner>();
            if (ownerComp == null || ownerComp.OwnerId != data.PlayerId)
            {
                // Card is not in the hand of the player attempting to mulligan it out        
                return ServiceFailure.InvalidMulliganPlayer;
            }

            return ServiceFailure.OkResponse;
        }
    }
}
