/*
 * Descriptor carrying the mulligan Play for one card. It owns MulliganData: returning the
 * descriptor to the pool also returns that Play and clears the field. The Play must therefore not
 * be used by anything that outlives the descriptor.
 */
using System;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.AI.AiActions
{
    public class AiMulliganCardActionDescriptor : AiActionDescriptor
    {
        public Play MulliganData;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            instanceManager.Return(MulliganData);
            MulliganData = null;
        }

        public override Type GetExecutorType()
        {
            return typeof(AiMulliganCardActionExecutor);
        }

        public override string ToDebugString()
        {
            // Requires MulliganData to be set, since it reads its fields directly.
            return $"{{MulliganCard [{MulliganData.CardId} for player {MulliganData.PlayerId}]}}";
        }
    }
}
