/*
 * Finds candidate target ids for an effect entity by running the query of its PrimaryTargetFilter
 * or SecondaryTargetFilter. Secondary candidates are locations. Each one is checked by building a
 * Play of the primary card onto that location and running a move-card-to-lane validator, and a
 * primary with no acceptable location is dropped. FindValidTargetsFromCurrentEffect repeats this
 * search for the choose-target effect at the top of the EffectCollection, rebuilding the query
 * context from that effect. All returned id lists are pooled and owned by the caller.
 */
using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems.Utilities
{
    public class TargetEntityFinder
    {
        [Inject] public EntityFinder EntityFinder { private get; set; }

        [Inject] public InstanceManager Instances { private get; set; }

        [Inject] public ValidatorFactory ValidatorFactory { private get; set; }

        [Inject] public TriggeredEffectTargetScoper TargetScoper { private get; set; }

        [Inject] public EffectCollection Effects { private get; set; }

        /// <summary>
        /// This uses the primary query alone, with no placement check, unlike
        /// FindValidPrimaryTargets.
        /// </summary>
        public virtual PoolableList<int> FindTargets(Entity effectEntity, EntityQueryContext context)
        {
            return FindTargets<PrimaryTargetFilter>(effectEntity, context);
        }

        private PoolableList<int> FindTargets<T>(Entity effectEntity, EntityQueryContext context) where T : TargetEntityFilter
        {
            PoolableList<int> results = Instances.Acquire<PoolableList<int>>();

            T filter = effectEntity.GetComponent<T>();
            // A missing filter gives an empty list rather than null.
            if (filter != null)
            {
                foreach (Entity entity in EntityFinder.FindEntities(filter.Query, context))
                {
                    results.Add(entity.Id);
                }
            }
            return results;
        }

        public virtual PoolableList<int> FindValidTargetsFromCurrentEffect()
        {
            // Only a ChooseTargetBlockingEffect at the top counts. Any other top effect yields an
            // empty list.
            ChooseTargetBlockingEffect blockingEffect = Effects.Peek() as ChooseTargetBlockingEffect;
            if (blockingEffect == null)
            {
                return Instances.Acquire<PoolableList<int>>();
            }

            return FindValidTargetsFromEffect(blockingEffect);
        }

        public virtual PoolableList<int> FindValidTargetsFromEffect(ChooseTargetBlockingEffect blockingEffect)
        {
            EntityQueryContext context = blockingEffect.ToEntityQueryContext(Instances);

            Entity effectEntity = context.Model.GetEntityById(blockingEffect.EffectEntityId);

            context.SetSelfIdFromEffectEntity(effectEntity);

            PoolableList<int> results = FindValidTargets(effectEntity, context, blockingEffect.Phase);

            // Scoping applies to the primary phase only. Secondary results are returned as the
            // validator left them.
            FilterUsingTargetScope(effectEntity, results, blockingEffect.Phase);

            // The rebuilt context is pooled, so it is returned here once the queries that need it
            // are done.
            Instances.Return(context);

            return results;
        }

        private void FilterUsingTargetScope(Entity effectEntity, PoolableList<int> results, TargetingPhase phase)
        {
            if (phase == TargetingPhase.Primary)
            {
                PrimaryTargetFilter targetFilter = effectEntity.GetComponent<PrimaryTargetFilter>();

                TargetScoper.FilterTargets(targetFilter, results);
            }
        }

        private PoolableList<int> FindValidTargets(Entity effectEntity, EntityQueryContext context, TargetingPhase phase)
        {
            if (phase == TargetingPhase.Primary)
            {
                return FindValidPrimaryTargets(effectEntity, context);
            }
            return FindValidSecondaryTargets(effectEntity, context);
        }

        public virtual PoolableList<int> FindValidPrimaryTargets(Entity effectEntity, EntityQueryContext context)
        {
            PoolableList<int> primaryTargetIds = FindTargets<PrimaryTargetFilter>(effectEntity, context);

            SecondaryTargetFilter secondaryTargetFilter = effectEntity.GetComponent<SecondaryTargetFilter>();

            if (secondaryTargetFilter == null)
            {
                // Without a secondary filter every primary query result is kept, and no placement
                // check is made.
                return primaryTargetIds;
            }

            List<Entity> secondaryTargets = EntityFinder.FindEntities(secondaryTargetFilter.Query, context);

            Validator validator = ValidatorFactory.CreateMoveCardToLaneValidator();

            for (int i = 0; i < primaryTargetIds.Count; i++)
            {
                // A primary is kept if at least one location accepts it, and the search stops at
                // the first match.
                if (!TargetHasPlayableLocation(primaryTargetIds[i], secondaryTargets, validator))
                {
                    // The i-- pairs with RemoveAt so that the element shifted into slot i is
                    // checked next. For example, ids [4, 7, 9] with 7 rejected become [4, 9], and
                    // i comes back to 1 to test 9.
                    primaryTargetIds.RemoveAt(i--);
                }
            }

            Instances.Return(validator);

            return primaryTargetIds;
        }

        private bool TargetHasPlayableLocation(int targetId, IEnumerable<Entity> locations, Validator validator)
        {
            foreach (Entity location in locations)
            {
                if (IsValidMove(targetId, location.Id, validator))
                {
                    return true;
                }
            }
            return false;
        }

        public PoolableList<int> FindValidSecondaryTargets(Entity effectEntity, EntityQueryContext context)
        {
            // The filter and the stored primaries are used without null checks, so this needs both
            // components on the entity, as after primary targets have been chosen and stored.
            SecondaryTargetFilter targetFilter = effectEntity.GetComponent<SecondaryTargetFilter>();

            PrimaryTargets primaryTargets = effectEntity.GetComponent<PrimaryTargets>();

            Validator validator = ValidatorFactory.CreateMoveCardToLaneValidator();

            PoolableList<int> results = Instances.Acquire<PoolableList<int>>();

            List<Entity> secondaryTargets = EntityFinder.FindEntities(targetFilter.Query, context);

            foreach (int primaryTargetId in primaryTargets.TargetEntityIds)
            {
                PoolableList<int> secondaryTargetIds = FindValidSecondaryTargets(primaryTargetId, secondaryTargets, validator);

                // The secondary ids of all primaries are merged without removing duplicates, so a
                // location valid for two primaries appears twice.
                results.AddRange(secondaryTargetIds);

                Instances.Return(secondaryTargetIds);
            }

            Instances.Return(validator);

            return results;
        }

        public PoolableList<int> FindValidSecondaryTargets(int primaryTargetId, IEnumerable<Entity> secondaryTargets, Validator validator)
        {
            PoolableList<int> results = Instances.Acquire<PoolableList<int>>();
            foreach (Entity location in secondaryTargets)
            {
                if (IsValidMove(primaryTargetId, location.Id, validator))
                {
                    results.Add(location.Id);
                }
            }
            return results;
        }

        private bool IsValidMove(int cardId, int locationId, Validator validator)
        {
            // Validity is tested by building a Play of the card with the location added as a
            // target. The Play and the failure list are pooled and are both returned before the
            // result, so the failure details are discarded.
            Play play = Instances.Acquire<Play>();
            play.CardId = cardId;
            play.Targets.Add(locationId);

            PoolableList<ServiceFailure> failures = Instances.Acquire<PoolableList<ServiceFailure>>();

            bool isValidMove = validator.Validate(play, failures);

            Instances.Return(failures);
            Instances.Return(play);

            return isValidMove;
        }
    }
}
