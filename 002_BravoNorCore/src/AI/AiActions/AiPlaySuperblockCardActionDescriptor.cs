/*
 * Descriptor for a card played during the superblock step, run by
 * AiPlaySuperblockCardActionExecutor. It only references its Play and clears the reference when
 * pooled. Its debug string uses the same PlayCard label as AiPlayCardActionDescriptor.
 */
using System;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.AI.AiActions
{
    public class AiPlaySuperblockCardActionDescriptor : AiActionDescriptor, PlayCardActionDescriptor
    {
        public Play Play { get; set; }

        public override Type GetExecutorType()
        {
            return typeof(AiPlaySuperblockCardActionExecutor);
        }

        public override string ToDebugString()
        {
            return $"{{PlayCard [{Play.CardId},{Play.PlayerId},[{(Play.Targets.Count > 0 ? Play.Targets[0] : -1)},{Play.OrderInTargetLocation}]]}}";
        }

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            Play = null;
        }
    }
}
