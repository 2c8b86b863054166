/*
 * Descriptor that carries no data: its executor takes the action to run from
 * AiContext.BestAvailableAction instead, so nothing needs resetting when it is pooled.
 */
using System;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.AI.AiActions
{
    public class AiExecuteBestScoredActionDescriptor : AiActionDescriptor
    {
        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            // intentionally blank
        }

        public override Type GetExecutorType()
        {
            return typeof(AiExecuteBestScoredActionExecutor);
        }

        public override string ToDebugString()
        {
            return "{ExecuteBestScored}";
        }
    }
}
