/*
 * Descriptor for keeping the superblock card, which its executor carries out by sending a
 * SuperblockEnd play. It also implements EndTurnActionDescriptor. PlayerId is -1 until set and
 * goes back to -1 when pooled. Its debug string does not include the player.
 */
using System;
using BravoNor.Engine;

namespace BravoNor.Core.AI.AiActions
{
    public class AiKeepSuperblockCardActionDescriptor : AiActionDescriptor, EndTurnActionDescriptor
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
            BackingPlayerId = -1;
        }

        public override Type GetExecutorType()
        {
            return typeof(AiKeepSuperblockCardActionExecutor);
        }

        public override string ToDebugString()
        {
            return "{KeepCard}";
        }
    }
}
