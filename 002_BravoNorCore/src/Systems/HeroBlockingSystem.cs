using System.Collections.Generic;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    /// <summary>
    /// Performs a "superblock" based on the Hero specific meter charging rules.
    /// Also allows for a card to be forced to the player's hand
    /// </summary>
    public class HeroBlockingSystem : EffectSystem
    {
        [Inject]
        public EntityModel EntityModel { private get; set; }

        [Inject]
        public SuperBlockEffectCollection SuperBlockEffectCollection { private get; set; }

        [Inject]
        public InstanceManager InstanceManager { private get; set; }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public HeroBlockValidator HeroBlockValidator { private get; set; }

        [Inject]
        public HeroBlockMeterModifier HeroBlockMeterModifier { private get; set; }
        
        [Inject]
        public DrawSuperpowerHelper DrawSuperpowerHelper { private get; set; }

        [Inject]
        public EntityFinder EntityFinder { private get; set; }

        [Inject]
        public TurnCountGetter TurnCountGetter { private get; set; }

        /// <summary>
        /// A query for finding entities that have the ForcedSuperblock component
        /// </summary>
        private readonly HasComponentQuery ForcedSuperblockQuery = new HasComponentQuery
        {
            ComponentType = typeof(ForcedSuperblock)
        };

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<DamageEffect>(ProcessEffect);
        }

        public void ProcessEffect(DamageEffect effect)
        {
            Entity target = EntityModel.GetEntityById(effect.TargetId);

            if (!HeroBlockValidator.CanBlock(target))
            {
                return;
            }

            SuperBlockHistory superblockHistory = target.GetComponent<SuperBlockHistory>();
            if (superblockHistory.HasRolled(effect.EffectGroupId))
            {
                ProcessPreviouslyRolledDamage(effect, superblockHistory, target);
                return;
            }

            ProcessDamageToSuperblocker(effect, target);
        }

        /**
         * Attacks in the same effect group come through one at a time.
         * So if we get subsequent attacks with the same effect group, check to see
         * if we should cancel.
         */
        private void ProcessPreviouslyRolledDamage(DamageEffect effect, SuperBlockHistory superblockHistory, Entity targetEntity)
        {
            bool didBlock = superblockHistory.GetRoll(effect.EffectGroupId);
            if (didBlock)
            {
                // This damage has already been blocked (and another card has been drawn)
                ProcessPreviouslyBlockedDamage(effect);
            }
            else
            {
                // Damage was not blocked, so we didn't charge the meter
                RecordNoMeterChange(targetEntity);
            }
        }

        /// <summary>
        /// Record the damage effect and mark it as null so it does not apply
        /// to the target
        /// </summary>
        private void ProcessPreviouslyBlockedDamage(DamageEffect effect)
        {
            effect.Cancel();
            RecordNullDamage(effect);
        }

        /// Adds a null damage record to the history
        private void RecordNullDamage(DamageEffect effect)
        {
            NullDamageRecord record = History.AddRecord<NullDamageRecord>();
            record.SourceId = effect.SourceId;
            record.TargetId = effect.TargetId;
            record.EffectEntityId = effect.EffectEntityId;
            record.EffectGroupId = effect.EffectGroupId;
            record.LaneId = effect.LaneId;
        }

        /// <summary>
        /// Processes the damage to a Superblocker entity (like a Hero)
        /// </summary>
        private void ProcessDamageToSuperblocker(DamageEffect effect, Entity targetEntity)
        {
            Entity sourceEntity = EntityModel.GetEntityById(effect.SourceId);

            if (HeroBlockValidator.CanBeBlocked(sourceEntity))
            {
                // Then we're good to go, let's roll to see if we can block this damage!
                ProcessBlockableDamage(effect, targetEntity);
            }
            else
            {
                // Damage was not blocked, so we didn't charge the meter
                RecordNoMeterChange(targetEntity);
            }
        }

        /// <summary>
        /// Records the current meter value so that we know we
        /// evaluated this attack but did not add an additional block
        /// </summary>
        private void RecordNoMeterChange(Entity targetEntity)
        {
            SuperBlocker superblocker = targetEntity.GetComponent<SuperBlocker>();
            RecordChargeBlockMeter(superblocker.MeterValue, targetEntity.Id);
        }

        /// <summary>
        /// Damage can be blocked sometimes, so let's try to block
        /// damage if we meet conditions to block!
        /// </summary>
        private void ProcessBlockableDamage(DamageEffect effect, Entity targetEntity)
        {
            Entity superpowerPoolEntity = PlayerUtils.GetSuperpowerPoolEntityFromPlayer(targetEntity, EntityModel);
            SuperBlocker superblocker = targetEntity.GetComponent<SuperBlocker>();
            Entity forcedSuperblockCardEntity = FindForcedBlockEntity(targetEntity);
            if (forcedSuperblockCardEntity != null)
            {
                // We need to force the block to succeed, so charge the meter until we get a superblock
                int meterValue = HeroBlockMeterModifier.ChargeMeterToMax(superblocker);
                RecordChargeBlockMeter(meterValue, targetEntity.Id);

                ForcedSuperblock forcedBlockComponent = forcedSuperblockCardEntity.GetComponent<ForcedSuperblock>();
                int superpowerGuidToDraw = FindForcedSuperpowerToDraw(forcedBlockComponent);
                forcedSuperblockCardEntity.RemoveComponent<ForcedSuperblock>();
                TryToBlockDamage(effect, targetEntity, superpowerPoolEntity, superblocker, superpowerGuidToDraw);
            }
            else if (DrawSuperpowerHelper.CanDrawFromPool(superpowerPoolEntity))
            {
                // If we have stuff to draw then charge the Hero meter
                int chargedMeterValue = HeroBlockMeterModifier.ChargeMeterWithRng(superblocker);
                RecordChargeBlockMeter(chargedMeterValue, targetEntity.Id);
                TryToBlockDamage(effect, targetEntity, superpowerPoolEntity, superblocker);
            }
            else
            {
                StoreBlockInHistory(targetEntity, effect, false);
            }
        }

        /// Records that the meter was updated
        private void RecordChargeBlockMeter(int meterValue, int playerId)
        {
            ChargeBlockMeterRecord record = History.AddRecord<ChargeBlockMeterRecord>();
            record.PlayerId = playerId;
            record.BlockMeterValue = meterValue;
        }

        /// <summary>
        /// Blocks damage if the Hero is configured to block damage, and
        /// they have room in their hand.
        /// </summary>
        /// <param name="effect">Damage Effect</param>
        /// <param name="targetEntity">The entity being attacked</param>
        /// <param name="superpowerPoolEntity">Draw entity</param>
        /// <param name="superblocker">Meter for determining whether we should block</param>
        /// <param name="superpowerCardGuid">Guid for card id, if unspecified it draws randomly</param>
        private void TryToBlockDamage(DamageEffect effect, Entity targetEntity, Entity superpowerPoolEntity,
            SuperBlocker superblocker, int superpowerCardGuid = -1)
        {
            bool wasBlocked = false;
            bool hasSuperblockChance = HeroBlockValidator.ShouldBlockDamage(superblocker);
            Entity handEntityOfHero = PlayerUtils.GetHandEntityFromPlayer(targetEntity, EntityModel);
            bool heroShouldBlockDamage = hasSuperblockChance && DrawSuperpowerHelper.CanAcceptCardInHand(handEntityOfHero);
            if (heroShouldBlockDamage)
            {
                int blocksRemaining = DrawSuperpowerHelper.GetNumCardsInPool(superpowerPoolEntity) - 1;
                CancelDamage(effect, blocksRemaining);

                Entity cardDrawnEntity =
                    DrawSuperpowerHelper.DrawSuperpower(superpowerPoolEntity, handEntityOfHero, superpowerCardGuid);
                BlockForInput(targetEntity, cardDrawnEntity);

                superblocker.MeterValue = 0;
                wasBlocked = true;
            }
            StoreBlockInHistory(targetEntity, effect, wasBlocked);
        }

        /// <summary>
        /// Cancels damage effect then adds a new block record
        /// </summary>
        private void CancelDamage(DamageEffect effect, int blocksRemaining)
        {
            // Damage has been blocked so let's cancel this effect, and draw a superpower
            effect.Cancel();
            RecordDamageWasBlocked(effect, blocksRemaining);
        }

        /// <summary>
        /// Add a effects that will block input while the superblock card is played,
        /// also tags the card to be Free to play in the UI.
        /// </summary>
        private void BlockForInput(Entity playerEntity, Entity drawnCardEntity)
        {
            AddPlaySuperpowerBlockingEffect(playerEntity, drawnCardEntity);
            drawnCardEntity.AddComponent<FreeSunCost>();
            drawnCardEntity.AddComponent<SuperBlockCard>();
        }

        /// <summary>
        /// Adds the following effects to the block effect collection:
        /// - SuperblockPhaseStartEffect
        /// - SuperblockPhaseBlockingEffect (Lets the player play the superblock card with free costs)
        /// </summary>
        private void AddPlaySuperpowerBlockingEffect(Entity playerEntity, Entity drawnCardEntity)
        {
            SuperblockPhaseStartEffect superblockPhaseStartEffect = InstanceManager.Acquire<SuperblockPhaseStartEffect>();
            superblockPhaseStartEffect.TargetId = playerEntity.Id;

            SuperblockPhaseBlockingEffect superblockPhaseBlockingEffect = InstanceManager.Acquire<SuperblockPhaseBlockingEffect>();
            superblockPhaseBlockingEffect.TargetId = playerEntity.Id;
            superblockPhaseBlockingEffect.DrawnCardId = drawnCardEntity.Id;

            SuperBlockEffectCollection.Add(superblockPhaseStartEffect);
            SuperBlockEffectCollection.Add(superblockPhaseBlockingEffect);
        }
        
        /// <summary>
        /// Add the block record that says the damage was blocked.
        /// Allows Ui to animate and indicate Meter value
        /// </summary>
        private void RecordDamageWasBlocked(DamageEffect effect, int blocksRemaining)
        {
            BlockRecord record = History.AddRecord<BlockRecord>();
            record.SourceId = effect.SourceId;
            record.TargetId = effect.TargetId;
            record.EffectEntityId = effect.EffectEntityId;
            record.DamageAmount = effect.DamageAmount;
            record.BlocksRemaining = blocksRemaining;
            record.EffectGroupId = effect.EffectGroupId;
            record.LaneId = effect.LaneId;
            record.WillKillHero = effect.WillKillHero;
        }

        /// <summary>
        /// Finds the ForcedSuperblock entity for the current turn whose faction the target has,
        /// returns null if none found
        /// </summary>
        private Entity FindForcedBlockEntity(Entity target)
        {
            List<Entity> entities = EntityFinder.FindEntities(ForcedSuperblockQuery);
            foreach (Entity entity in entities)
            {
                ForcedSuperblock forcedSuperblock = entity.GetComponent<ForcedSuperblock>();
                Component component = target.GetComponent(forcedSuperblock.FactionType);
                if (TurnCountGetter.GetTurnCount() == forcedSuperblock.TurnNumber && component != null)
                {
                    return entity;
                }
            }
            return null;
        }

        /// <summary>
        /// If a valid card id is specified, return it, otherwise return -1
        /// which specifies random card draw
        /// </summary>
        private int FindForcedSuperpowerToDraw(ForcedSuperblock forcedBlock)
        {
            int superpowerGuid = -1;
            if (Card.ValidId(forcedBlock.CardToDrawId))
            {
                superpowerGuid = forcedBlock.CardToDrawId;
            }

            return superpowerGuid;
        }

        /// <summary>
        /// Remember that attack rolled, if it was blocked or not.
        /// This allows other attacks in same effect group to check if block
        /// was already attempted
        /// </summary>
        private void StoreBlockInHistory(Entity targetEntity, DamageEffect effect, bool isBlocked)
        {
            targetEntity.GetComponent<SuperBlockHistory>().RecordRoll(effect.EffectGroupId, isBlocked);
        }
    }
}
