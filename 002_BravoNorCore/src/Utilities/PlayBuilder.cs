/*
 * Builds Play objects from the Instances pool, filling in the card, player and targets, plus the
 * order in the target location when copying. ReturnToSender hands a play back to the pool.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Utilities
{
    public class PlayBuilder
    {
        private readonly InstanceManager Instances;

        public PlayBuilder() { }

        /// <summary>
        /// The injected constructor supplies the pool that every build and return method uses.
        /// </summary>
        [Construct]
        public PlayBuilder(InstanceManager instances)
        {
            Instances = instances;
        }

        /// <summary>
        /// Adds a single target and leaves the order in the target location as the pool gives it.
        /// </summary>
        public virtual Play BuildFromParameters(int cardId, int playerId, int targetId)
        {
            Play play = CreatePlay(cardId, playerId);
            play.Targets.Add(targetId);
            return play;
        }

        public Play BuildFromParameters(int cardId, int playerId, IEnumerable<int> targetIds)
        {
            Play play = CreatePlay(cardId, playerId);
            play.Targets.AddRange(targetIds);
            return play;
        }

        /// <summary>
        /// Makes a separate pooled Play with copied targets and order, so the source and the copy
        /// can be returned independently.
        /// </summary>
        public virtual Play BuildFromPlay(Play play)
        {
            Play newPlay = CreatePlay(play.CardId, play.PlayerId);
            newPlay.Targets.AddRange(play.Targets);
            newPlay.OrderInTargetLocation = play.OrderInTargetLocation;
            return newPlay;
        }

        private Play CreatePlay(int cardId, int playerId)
        {
            Play play = Instances.Acquire<Play>();
            play.CardId = cardId;
            play.PlayerId = playerId;
            return play;
        }

        public Play BuildEmpty()
        {
            return Instances.Acquire<Play>();
        }

        public virtual void ReturnToSender(Play play)
        {
            Instances.Return(play);
        }
    }
}
