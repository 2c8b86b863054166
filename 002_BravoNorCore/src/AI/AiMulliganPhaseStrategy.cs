/*
 * Declares the three pluggable AI strategies, for the mulligan, target choice and the main phase.
 * Each works by adding action descriptors for the given player to a queue that is run later,
 * rather than acting directly.
 */
using BravoNor.Core.AI.AiActions;
using BravoNor.Engine;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.AI {
    public abstract class AiMulliganPhaseStrategy {
        public abstract void EnqueueAiActions(int playerId, AiActionQueue queue);
    }

    public abstract class AiSelectTargetStrategy {
        public abstract void EnqueueActions(int playerId, ChooseTargetBlockingEffect blockingEffect, AiActionQueue actionQueue);
    }

    public abstract class AiMainPhaseStrategy {
        public abstract void EnqueueAiActions(int playerId, AiActionQueue queue);
    }
}
