/*
 * Answers questions about the current game phase by peeking at the effect on top of Effects:
 * play-card, choose-target, superblock or game over, and which player the top blocking effect
 * targets. It also lists legal plays. For each hand card it builds candidate targets: every lane
 * for a fighter card; otherwise the valid targets of the card's first on-play targeted effect, or
 * the one-time effect zone when there is no such effect. Each target is paired with each possible
 * order in that location, and every candidate Play is run through a Validator. All lists and plays
 * come from the Instances pool, and a returned PoolableList passes ownership to the caller, who
 * must return it and any plays in it.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;
using BravoNor.Core.Systems.Utilities;

namespace BravoNor.Core.Utilities
{
    public class GameStateUtils
    {
        [Inject] public EffectCollection Effects { private get; set; }
        [Inject] public ValidatorFactory ValidatorFactory { private get; set; }
        [Inject] public InstanceManager Instances { private get; set; }
        [Inject] public EntityModel EntityModel { private get; set; }
        [Inject] public PlayableLocationEntityFinder PlayableLocationEntityFinder { private get; set; }
        [Inject] public EffectEntityUtils EffectEntityUtils { private get; set; }
        [Inject] public CardTypeUtils CardTypeUtils { private get; set; }
        

        /// <summary>
        /// A play-card phase is a main or surprise phase blocking effect on top of Effects.
        /// </summary>
        public virtual bool IsPlayCardPhase()
        {
            Effect currentEffect = Effects.Peek();
            return IsEffectPlayCardPhase(currentEffect);
        }

        /// <summary>
        /// Both conditions read the same top effect, so the player must be its target and it must
        /// be either a choose-target or a superblock phase.
        /// </summary>
        public bool IsInterruptPhaseFor(int playerId)
        {
            if (Effects.Peek().TargetId != playerId)
            {
                return false;
            }

            return IsChooseTargetPhase() || IsPlaySuperblockPhase();
        }

        public bool IsChooseTargetPhase()
        {
            Effect currentEffect = Effects.Peek();
            return IsEffectChooseTargetPhase(currentEffect);
        }

        /// <summary>
        /// Only a lose or concede effect on top counts as game over.
        /// </summary>
        public virtual bool IsGameOver()
        {
            Effect currentEffect = Effects.Peek();
            return currentEffect is LoseEffect || currentEffect is ConcedeEffect;
        }

        public virtual bool IsPlaySuperblockPhase()
        {
            return Effects.Peek() is SuperblockPhaseBlockingEffect;
        }

        public bool IsEffectChooseTargetPhase(Effect effect)
        {
            return effect is ChooseTargetBlockingEffect;
        }

        public bool IsEffectPlayCardPhase(Effect effect)
        {
            return effect is MainPhaseBlockingEffect ||
                    effect is SurprisePhaseBlockingEffect;
        }

        /// <summary>
        /// Any BlockingEffect on top counts, and the player's turn is decided solely by its
        /// TargetId; a non-blocking top effect means it is no one's turn.
        /// </summary>
        public virtual bool IsPlayerTurn(int playerId)
        {
            Effect currentEffect = Effects.Peek();
            if (!(currentEffect is BlockingEffect))
            {
                return false;
            }

            return currentEffect.TargetId == playerId;
        }

        /// <summary>
        /// Returns a pooled copy of the hand's card ids, so callers can change the list without
        /// touching the Hand component; the caller must return it.
        /// </summary>
        public virtual PoolableList<int> GetHandCardsForPlayer(int playerId)
        {
            Hand hand = PlayerUtils.GetHandFromPlayer(EntityModel.GetEntityById(playerId), EntityModel);
            PoolableList<int> cardEntityIds = Instances.Acquire<PoolableList<int>>();
            cardEntityIds.AddRange(hand.CardIds);
            return cardEntityIds;
        }

        /// <summary>
        /// Builds the whole playable-card list only to test whether it is empty, then returns it to
        /// the pool.
        /// </summary>
        public virtual bool HasPlayableCards(int playerId)
        {
            PoolableList<int> playableCards = GetPlayableCards(playerId);
            bool hasPlayableCards = playableCards.Count > 0;
            Instances.Return(playableCards);
            return hasPlayableCards;
        }

        /// <summary>
        /// One play-card validator is shared across all hand cards. The per-card lists go back to
        /// the pool, but the Play objects move into validPlays, so the caller must return each play
        /// as well as the list.
        /// </summary>
        public virtual PoolableList<Play> GetValidPlays(int playerId)
        {
            PoolableList<Play> validPlays = Instances.Acquire<PoolableList<Play>>();
            Hand hand = PlayerUtils.GetHandFromPlayer(EntityModel.GetEntityById(playerId), EntityModel);
            Validator validator = ValidatorFactory.CreatePlayCardValidator();
            foreach (int cardId in hand.CardIds)
            {
                PoolableList<Play> validPlaysForCard = GetValidPlaysForCard(playerId, cardId, validator);
                validPlays.AddRange(validPlaysForCard);
                Instances.Return(validPlaysForCard);
            }
            Instances.Return(validator);
            return validPlays;
        }

        /// <summary>
        /// De-duplicates card ids because one card can have several valid plays. For example, a
        /// fighter valid in two lanes at two orders gives four plays but adds its id once. Each
        /// Play is returned as it is read.
        /// </summary>
        public virtual PoolableList<int> GetPlayableCards(int playerId)
        {
            PoolableList<int> playableCards = Instances.Acquire<PoolableList<int>>();
            PoolableList<Play> validPlays = GetValidPlays(playerId);
            foreach (Play validPlay in validPlays)
            {
                if (!playableCards.Contains(validPlay.CardId))
                {
                    playableCards.Add(validPlay.CardId);
                }
                Instances.Return(validPlay);
            }
            Instances.Return(validPlays);
            return playableCards;
        }

        /// <summary>
        /// Tries every target with every order. For example, with three lanes where the player has
        /// a front fighter in two, there are 2 + 2 + 1 = 5 candidates. Invalid plays and every
        /// error list go straight back to the pool, so only pass or fail matters here. The caller
        /// owns the list and the valid plays in it.
        /// </summary>
        public virtual PoolableList<Play> GetValidPlaysForCard(int playerId, int cardId, Validator validator)
        {
            PoolableList<Play> validPlaysForCard = Instances.Acquire<PoolableList<Play>>();
            PoolableList<int> playTargetIds = GetPossiblePlayTargetsForCard(cardId);
            foreach (int targetId in playTargetIds)
            {
                int possibleOrderCount = GetPossiblePlayOrdersInTargetForCard(cardId, playerId, targetId);
                for (int j = 0; j < possibleOrderCount; j++)
                {
                    Play possiblePlay = Instances.Acquire<Play>();
                    possiblePlay.CardId = cardId;
                    possiblePlay.PlayerId = playerId;
                    possiblePlay.Targets.Add(targetId);
                    possiblePlay.OrderInTargetLocation = j;
                    PoolableList<ServiceFailure> errors = Instances.Acquire<PoolableList<ServiceFailure>>();
                    if (validator.Validate(possiblePlay, errors))
                    {
                        validPlaysForCard.Add(possiblePlay);
                    }
                    else
                    {
                        Instances.Return(possiblePlay);
                    }
                    Instances.Return(errors);
                }
            }
            Instances.Return(playTargetIds);
            return validPlaysForCard;
        }

        /// <summary>
        /// Collects the distinct targets across the valid plays, returning each play and the list
        /// once read.
        /// </summary>
        public virtual PoolableList<int> GetValidPlayTargetsForCard(int playerId, int cardId, Validator validator)
        {
            PoolableList<int> validTargetIds = Instances.Acquire<PoolableList<int>>();
            PoolableList<Play> validPlaysForCard = GetValidPlaysForCard(playerId, cardId, validator);
            foreach (Play validPlay in validPlaysForCard)
            {
                foreach (int targetId in validPlay.Targets)
                {
                    if (!validTargetIds.Contains(targetId))
                    {
                        validTargetIds.Add(targetId);
                    }
                }
                Instances.Return(validPlay);
            }
            Instances.Return(validPlaysForCard);
            return validTargetIds;
        }

        /// <summary>
        /// Any card that is not a fighter is handled as a burst.
        /// </summary>
        private PoolableList<int> GetPossiblePlayTargetsForCard(int cardId)
        {
            PoolableList<int> targetIds = Instances.Acquire<PoolableList<int>>();
            if (CardTypeUtils.IsFighterCard(cardId))
            {
                GetPossiblePlayTargetsForFighter(targetIds);
            }
            else 
            {
                GetPossiblePlayTargetsForBurst(cardId, targetIds);
            }
            return targetIds;
        }

        /// <summary>
        /// A fighter entering a lane where the player already has a front fighter (the finder
        /// returns -1 when there is none) can go at order 0 or 1. Every other case allows order 0
        /// only.
        /// </summary>
        private int GetPossiblePlayOrdersInTargetForCard(int cardId, int playerId, int targetId)
        {
            bool isFighterCard = CardTypeUtils.IsFighterCard(cardId);
            if (isFighterCard && EntityModel.GetEntityById(targetId).GetComponent<Lane>().GetFrontFighterForPlayer(playerId) != -1)
            {
                return 2;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Every lane entity the finder returns becomes a candidate; the validator later removes
        /// the illegal ones.
        /// </summary>
        private void GetPossiblePlayTargetsForFighter(PoolableList<int> targetIds)
        {
            IEnumerable<Entity> laneEntities = PlayableLocationEntityFinder.FindLaneEntities();
            foreach (Entity laneEntity in laneEntities)
            {
                targetIds.Add(laneEntity.Id);
            }
        }

        /// <summary>
        /// A burst with no on-play targeted effect goes to the one-time effect zone. Otherwise its
        /// effect's valid targets are copied in, and their pooled list is returned.
        /// </summary>
        private void GetPossiblePlayTargetsForBurst(int cardId, PoolableList<int> targetIds)
        {
            Entity effectEntity = EffectEntityUtils.GetFirstOnPlayTriggeredAndTargetedEffectEntity(cardId);
            if (effectEntity == null)
            {
                Entity oneTimeEffectZoneEntity = PlayableLocationEntityFinder.FindOneTimeEffectZoneEntity();
                targetIds.Add(oneTimeEffectZoneEntity.Id);
                return;
            }

            PoolableList<int> possibleTargetIds = EffectEntityUtils.GetValidTargetsForEffectEntity(effectEntity.Id);
            targetIds.AddRange(possibleTargetIds);
            Instances.Return(possibleTargetIds);
        }

        /// <summary>
        /// Returns -1 when the top effect is not a choose-target effect, its effect entity is
        /// missing, or that entity has no PrimaryTargets.
        /// </summary>
        public virtual int GetCurrentPrimaryTarget()
        {
            ChooseTargetBlockingEffect chooseTargetBlockingEffect = Effects.Peek() as ChooseTargetBlockingEffect;
            if (chooseTargetBlockingEffect == null)
            {
                return -1;
            }

            return GetPrimaryTargetFromEffect(chooseTargetBlockingEffect);
        }

        private int GetPrimaryTargetFromEffect(Effect effect)
        {
            Entity effectEntity = EntityModel.GetEntityById(effect.EffectEntityId);
            if (effectEntity == null)
            {
                return -1;
            }

            PrimaryTargets primaryTargets = effectEntity.GetComponent<PrimaryTargets>();
            if (primaryTargets == null)
            {
                return -1;
            }

            return primaryTargets.GetFirstTarget();
        }

        /// <summary>
        /// The drawn card id exists only on a superblock phase effect on top; any other top effect
        /// gives -1.
        /// </summary>
        public virtual int GetSuperblockCardId()
        {
            SuperblockPhaseBlockingEffect blockingEffect = Effects.Peek() as SuperblockPhaseBlockingEffect;
            if (blockingEffect != null)
            {
                return blockingEffect.DrawnCardId;
            }

            return -1;
        }

        /// <summary>
        /// Uses the superpower validator instead of the play-card validator, but enumerates targets
        /// and orders the same way. The caller owns the returned plays.
        /// </summary>
        public virtual PoolableList<Play> GetValidPlaysForSuperblock(int playerId)
        {
            int superblockCardId = GetSuperblockCardId();
            Validator validator = ValidatorFactory.CreatePlaySuperpowerValidator();
            PoolableList<Play> validPlaysForCard = GetValidPlaysForCard(playerId, superblockCardId, validator);
            Instances.Return(validator);
            return validPlaysForCard;
        }
    }
}
