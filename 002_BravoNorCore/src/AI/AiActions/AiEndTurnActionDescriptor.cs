/*
 * Descriptor asking the AI to end its turn, run by AiEndTurnActionExecutor and also exposed
 * through the EndTurnActionDescriptor interface. PlayerId defaults to -1 and goes back to -1 when
 * pooled. The generator and the surprise-card executor set it before queuing or running the
 * action.
 */
using System;
using BravoNor.Engine;

namespace BravoNor.Core.AI.AiActions
{
    public class AiEndTurnActionDescriptor : AiActionDescriptor, EndTurnActionDescriptor
    {
        private int BackingPlayerId = -1;

        public int PlayerId
        {
            get
            {
                return BackingPlayerId;
            }
            set
            {
                BackingPlayerId = value;
            }
        }

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            PlayerId = -1;
        }

        public override Type GetExecutorType()
        {
            return typeof(AiEndTurnActionExecutor);
        }

        public override string ToDebugString()
        {
            return $"{{EndTurn for PlayerId:{PlayerId}}}";
        }
    }
}
