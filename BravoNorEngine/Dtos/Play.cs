/*
 * A pooled, reusable player action. DeepCopyFrom overwrites it from another Play, and
 * HandleReturnToPool resets every field to its initializer value, so an instance taken from the
 * pool again behaves as newly built.
 */
using System.Collections.Generic;

namespace BravoNor.Engine.Dtos
{
    // One player action, handed to the service for its Type.
    public class Play : Poolable
    {
        public int CardId = -1;
        public int PlayerId = -1;
        public List<int> Targets = new List<int>();
        public int OrderInTargetLocation;
        public PlayType Type;

        public void DeepCopyFrom(Play source, InstanceManager instanceManager)
        {
            CardId = source.CardId;
            PlayerId = source.PlayerId;
            // Cleared and refilled so this Play keeps its own Targets list and never shares the
            // source's.
            Targets.Clear();
            Targets.AddRange(source.Targets);
            OrderInTargetLocation = source.OrderInTargetLocation;
            Type = source.Type;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            CardId = -1;
            PlayerId = -1;
            Targets.Clear();
            OrderInTargetLocation = 0;
            // default(PlayType) is the enum's zero value.
            Type = default(PlayType);
        }
    }
}
