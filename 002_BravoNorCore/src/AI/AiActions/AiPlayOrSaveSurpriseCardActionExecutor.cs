/*
 * Decides at run time whether a surprise card is actually played or the turn is ended instead,
 * then drives a sub-executor for that choice. The first update only builds the sub-action: either
 * an end-turn descriptor for the card's player or a play-card descriptor around a deep copy of the
 * card's Play. Later updates advance the sub-executor and set Done once it reports done. Every
 * descriptor, executor and Play created here is kept in a field and released in
 * HandleReturnToPool.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Performance;

namespace BravoNor.Core.AI.AiActions
{
    public class AiPlayOrSaveSurpriseCardActionExecutor : AiActionExecutor<AiPlayOrSaveSurpriseCardActionDescriptor>
    {
        [Inject] public AiActionExecutorFactory AiActionExecutorFactory { private get; set; }
        [Inject] public InstanceManager InstanceManager { private get; set; }
        [Inject] public GameStateUtils GameStateUtils { private get; set; }
        [Inject] public CardTypeUtils CardTypeUtils { private get; set; }
        [Inject] public AiContext AiContext { private get; set; }
        [Inject] public PerfTracker PerfTracker { private get; set; }

        /// <summary>
        /// Executor for the chosen sub-action. It is null until the first update, which is how
        /// OnUpdate tells setup from running.
        /// </summary>
        private AiActionExecutor SubAction;
        /// <summary>
        /// Copy of the descriptor's Play, owned by this executor. The play-card descriptor only
        /// clears its reference, so this field is what lets the copy be returned.
        /// </summary>
        private Play CreatedPlay;
        private AiEndTurnActionDescriptor CreatedEndAction;
        private AiPlayCardActionDescriptor CreatedPlayAction;

        protected override void OnUpdate()
        {
            if (SubAction == null)
            {
                if (ShouldSkipMainPhase())
                {
                    var endAction = InstanceManager.Acquire<AiEndTurnActionDescriptor>();
                    endAction.PlayerId = AiActionDescriptor.Play.PlayerId;
                    CreatedEndAction = endAction;
                    SubAction = AiActionExecutorFactory.CreateExecutorForDescriptor(endAction);
                    PerfTracker.StartEvent(typeof(BravoNor.Core.Application.PerfCategories.AI), endAction.GetType(), endAction.ToDebugString());
                }
                else
                {
                    var playAction = InstanceManager.Acquire<AiPlayCardActionDescriptor>();
                    CreatedPlay = InstanceManager.Acquire<Play>();
                    // Copying keeps the descriptor's Play untouched when the play-card executor
                    // sets Type on the Play it submits.
                    CreatedPlay.DeepCopyFrom(AiActionDescriptor.Play, InstanceManager);
                    playAction.Play = CreatedPlay;
                    CreatedPlayAction = playAction;
                    SubAction = AiActionExecutorFactory.CreateExecutorForDescriptor(playAction);
                    PerfTracker.StartEvent(typeof(BravoNor.Core.Application.PerfCategories.AI), playAction.GetType(), playAction.ToDebugString());
                }
            }
            else if (!Done)
            {
                SubAction.UpdateAction();
                // IsDone is checked right after UpdateAction, so completion is seen in the same
                // update.
                if (SubAction.IsDone())
                {
                    Done = true;
                    PerfTracker.EndEvent();
                }
            }
        }

        /// <summary>
        /// Returns true, meaning end the turn rather than play the card, only when all three hold:
        /// simulation depth is 0, the card's faction is not Neutral, and none of the player's
        /// playable cards is a fighter. For example, at depth 0 a non-neutral card whose player has
        /// only non-fighter playable cards ends the turn. The same card is played if one fighter is
        /// among the playable cards.
        /// </summary>
        private bool ShouldSkipMainPhase()
        {
            if (AiContext.GetSimulationDepth() > 0) return false;

            if (CardTypeUtils.GetFactionType(AiActionDescriptor.Play.CardId) == FactionType.Neutral) return false;

            if (HasFightersToPlay()) return false;

            return true;
        }

        private bool HasFightersToPlay()
        {
            // The playable-card list is pooled and is returned on both exit paths below.
            var playableCards = GameStateUtils.GetPlayableCards(AiActionDescriptor.Play.PlayerId);
            foreach (var cardId in playableCards)
            {
                if (CardTypeUtils.IsFighterCard(cardId))
                {
                    InstanceManager.Return(playableCards);
                    return true;
                }
            }
            InstanceManager.Return(playableCards);
            return false;
        }

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            ReturnActionToPool(instanceManager);
            if (CreatedPlay != null)
            {
                instanceManager.Return(CreatedPlay);
                CreatedPlay = null;
            }
        }

        /// <summary>
        /// Releases the sub-executor and whichever of the two descriptors was created; at most one
        /// of them is non-null.
        /// </summary>
        private void ReturnActionToPool(InstanceManager instanceManager)
        {
            instanceManager.Return(SubAction);
            SubAction = null;
            if (CreatedEndAction != null)
            {
                instanceManager.Return(CreatedEndAction);
                CreatedEndAction = null;
            }
            if (CreatedPlayAction != null)
            {
                instanceManager.Return(CreatedPlayAction);
                CreatedPlayAction = null;
            }
        }
    }
}
