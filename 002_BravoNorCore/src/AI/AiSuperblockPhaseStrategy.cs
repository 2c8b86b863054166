/*
 * Strategy that adds AI actions for a player to a given action queue.
 */
using BravoNor.Core.AI.AiActions;

namespace BravoNor.Core.AI
{
    public interface AiSuperblockPhaseStrategy
    {
        void EnqueueAiActions(int playerId, AiActionQueue queue);
    }
}
