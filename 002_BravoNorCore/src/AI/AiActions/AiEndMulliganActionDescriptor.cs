/*
 * Descriptor for ending the mulligan phase for one player, run by AiEndMulliganActionExecutor.
 * PlayerId uses -1 as its unset value and is reset to -1 when the descriptor goes back to the
 * pool.
 */
using System;
using BravoNor.Engine;

namespace BravoNor.Core.AI.AiActions
{
    public class AiEndMulliganActionDescriptor : AiActionDescriptor
    {
        public int PlayerId = -1;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            PlayerId = -1;
        }

        public override Type GetExecutorType()
        {
            return typeof(AiEndMulliganActionExecutor);
        }

        public override string ToDebugString()
        {
            return "{EndMulligan}";
        }
    }
}
