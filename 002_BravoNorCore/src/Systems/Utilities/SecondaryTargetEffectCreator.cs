/*
 * Builds the final effects for a list of primary targets and pairs each primary with secondary
 * targets where the entity asks for them. With a stored SecondaryTargets component, every primary
 * is paired with the same stored ids. With a SecondaryTargetFilter, the candidates are the results
 * of the filter's query that pass a move-card-to-lane validation for that primary, and the code
 * then either emits choose-target prompts or lets the chooser pick. With neither component,
 * EffectEntityConverter makes plain per-target effects. Afterwards the entity's PrimaryTargets,
 * SecondaryTargets and DamageEffectRedirectorContext components are removed, except when a prompt
 * was emitted, in which case that targeting state stays on the entity.
 */
using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems.Utilities
{
    public class SecondaryTargetEffectCreator
    {
        [Inject] public TargetEntityFinder TargetFinder { private get; set; }

        [Inject] public InstanceManager Instances { private get; set; }

        [Inject] public ValidatorFactory ValidatorFactory { private get; set; }

        [Inject] public EntityFinder EntityFinder { private get; set; }

        [Inject] public TriggeredEffectTargetChooser TargetChooser { private get; set; }

        [Inject] public ChooseTargetEffectCreator ChooseTargetEffectCreator { private get; set; }

        [Inject] public SecondaryTargetContextSetter SecondaryTargetContextSetter { private get; set; }

        [Inject] public EffectEntityConverter EffectEntityConverter { private get; set; }

        public PoolableList<Effect> CreateEffectsForPreselectedSecondaryTargets(Entity effectEntity, IEnumerable<int> targets, Targets secondaryTargets)
        {
            PoolableList<Effect> results = Instances.Acquire<PoolableList<Effect>>();

            foreach (int targetId in targets)
            {
                // The stored OrderInLane value is passed on as context. The filter path below
                // leaves SecondaryTargetContext unset.
                SecondaryTargetingData targetingData = new SecondaryTargetingData
                {
                    EffectEntity = effectEntity,
                    TargetId = targetId,
                    SecondaryTargetids = secondaryTargets.TargetEntityIds,
                    SecondaryTargetContext = secondaryTargets.OrderInLane
                };

                AddEffectsWithSecondaryTargets(targetingData, results);
            }

            // The targeting state is cleared once, after every primary has been paired.
            ResetEffectEntityState(effectEntity);

            return results;
        }

        public PoolableList<Effect> CreateEffectsForSecondaryTargets(List<int> targets, Entity effectEntity, EntityQueryContext context)
        {
            TargetEntityFilter targetFilter = GetTargetFilter(effectEntity);

            if (targetFilter != null)
            {
                return CreateEffectsBasedOnTargetMethod(effectEntity, context, targets, targetFilter);
            }
            else
            {
                PoolableList<Effect> effects = EffectEntityConverter.CreateEffectsForEffectEntity(effectEntity, targets, context);
                // This path clears the state too, so the next CreateEffects call on this entity
                // searches for targets again instead of reusing PrimaryTargets.
                ResetEffectEntityState(effectEntity);
                return effects;
            }
        }

        private PoolableList<Effect> CreateEffectsBasedOnTargetMethod(Entity effectEntity, EntityQueryContext context, IEnumerable<int> targets, TargetEntityFilter secondaryTargetFilter)
        {
            PoolableList<Effect> allEffects = Instances.Acquire<PoolableList<Effect>>();

            // The candidate locations are queried once and then validated against each primary
            // inside the loop.
            List<Entity> secondaryTargets = EntityFinder.FindEntities(secondaryTargetFilter.Query, context);

            Validator validator = ValidatorFactory.CreateMoveCardToLaneValidator();

            // A single primary that needs a choice is enough to keep the state on the entity, even
            // if the other primaries had their secondaries picked automatically.
            bool shouldResetEffectEntity = true;
            foreach (int primary in targets)
            {
                PoolableList<int> secondaryTargetIds = TargetFinder.FindValidSecondaryTargets(primary, secondaryTargets, validator);
                if (ChooseTargetEffectCreator.ShouldAddChooseTargetEffects(secondaryTargetFilter, secondaryTargetIds))
                {
                    // Prompts are added once for each primary that needs a choice, so two such
                    // primaries add two sets of prompts.
                    AddChooseSecondaryTargetEffects(effectEntity, allEffects, context);
                    shouldResetEffectEntity = false;
                    // The candidate ids are not used to build the prompt, so the list goes
                    // straight back to the pool.
                    Instances.Return(secondaryTargetIds);
                }
                else
                {
                    // Whatever the chooser leaves in secondaryTargetIds is what gets paired with
                    // this primary.
                    TargetChooser.ChooseTargets(secondaryTargetFilter, secondaryTargetIds);
                    SecondaryTargetingData targetingData = new SecondaryTargetingData
                    {
                        EffectEntity = effectEntity,
                        TargetId = primary,
                        SecondaryTargetids = secondaryTargetIds
                    };
                    AddEffectsWithSecondaryTargets(targetingData, allEffects);
                    // Responsibility transfered so don't return
                }
            }

            if (shouldResetEffectEntity)
            {
                ResetEffectEntityState(effectEntity);
            }

            Instances.Return(validator);

            return allEffects;
        }

        private void AddEffectsWithSecondaryTargets(SecondaryTargetingData targetingData, ICollection<Effect> allEffects)
        {
            Entity effectEntity = targetingData.EffectEntity;

            PoolableList<Component> descriptors = effectEntity.GetComponents<EffectDescriptor>();

            // Effects are made per secondary target per descriptor. Two secondary targets and
            // three descriptors give six effects, all aimed at the same primary TargetId.
            foreach (int secondaryTargetId in targetingData.SecondaryTargetids)
            {
                int sourceId = effectEntity.GetComponent<EffectEntity>().SourceId;

                foreach (EffectDescriptor descriptor in descriptors)
                {
                    Effect effect = descriptor.ToEffect(Instances, effectEntity);
                    effect.SourceId = sourceId;
                    effect.TargetId = targetingData.TargetId;
                    effect.EffectEntityId = effectEntity.Id;
                    effect.SecondaryTargetId = secondaryTargetId;

                    // The context setter runs after all ids are set, so it sees a fully stamped
                    // effect.
                    SecondaryTargetContextSetter.SetSecondaryTargetingContext(targetingData, effect);

                    allEffects.Add(effect);
                }
            }

            Instances.Return(descriptors);
        }

        private void AddChooseSecondaryTargetEffects(Entity effectEntity, List<Effect> allEffects, EntityQueryContext context)
        {
            PoolableList<Effect> chooseEffects = ChooseTargetEffectCreator.CreateChooseTargetEffects(
                effectEntity, TargetingPhase.Secondary, context);

            allEffects.AddRange(chooseEffects);
            Instances.Return(chooseEffects);
        }

        private TargetEntityFilter GetTargetFilter(Entity effectEntity)
        {
            return effectEntity.GetComponent<SecondaryTargetFilter>();
        }

        /// <summary>
        /// Removing these components makes the next pass on this entity search for and choose its
        /// targets again instead of taking the preselected paths.
        /// </summary>
        private static void ResetEffectEntityState(Entity effectEntity)
        {
            effectEntity.RemoveComponent<PrimaryTargets>();
            effectEntity.RemoveComponent<SecondaryTargets>();
            effectEntity.RemoveComponent<DamageEffectRedirectorContext>();
        }
    }
}
