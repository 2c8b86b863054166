/*
 * Resolves the primary targets of an effect entity and hands them to SecondaryTargetEffectCreator,
 * which turns them into effects. Targets come either from a stored PrimaryTargets component or
 * from TargetEntityFinder. Found targets are narrowed by the scoper, and then either replaced by
 * choose-target prompts or picked by the chooser and saved onto the entity as PrimaryTargets. When
 * the PrimaryTargetFilter names an additional target type, each primary target also produces
 * effects on its own additional targets, tagged with the primary that led to them. Every returned
 * list is pooled and owned by the caller.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
    public class PrimaryTargetEffectCreator
    {
        [Inject] public TargetEntityFinder TargetFinder { private get; set; }

        [Inject] public InstanceManager Instances { private get; set; }

        [Inject] public TriggeredEffectTargetScoper TargetScoper { private get; set; }

        [Inject] public TriggeredEffectTargetChooser TargetChooser { private get; set; }

        [Inject] public TriggeredEffectAdditionalTargetFinder AdditionalTargetFinder { private get; set; }

        [Inject] public SecondaryTargetEffectCreator SecondaryTargetEffectCreator { private get; set; }

        [Inject] public ChooseTargetEffectCreator ChooseTargetEffectCreator { private get; set; }

        public PoolableList<Effect> CreateEffectsForPreselectedTargets(Entity effectEntity, EntityQueryContext context, PrimaryTargets primaryTargets)
        {
            // The stored ids are copied into a pooled list, and that list is returned to the pool
            // once the effects are built.
            PoolableList<int> targets = Instances.Acquire<PoolableList<int>>(clear: false);
            targets.AddRange(primaryTargets.TargetEntityIds);

            PoolableList<Effect> results = CreateEffectsWithPrimaryTargets(targets, effectEntity, context);

            Instances.Return(targets);
            return results;
        }

        public PoolableList<Effect> CreateEffectsForPrimaryTargets(Entity effectEntity, EntityQueryContext context)
        {
            PoolableList<int> targets = TargetFinder.FindValidPrimaryTargets(effectEntity, context);

            // No valid target means no effects and no prompt. The empty result still comes from
            // the pool, so the caller can return it like any other result.
            if (targets.Count == 0)
            {
                return Instances.Acquire<PoolableList<Effect>>();
            }

            TargetEntityFilter targetFilter = GetTargetFilter(effectEntity);

            return CreateEffectsBasedOnTargetMethod(effectEntity, context, targets, targetFilter);
        }

        private PoolableList<Effect> CreateEffectsBasedOnTargetMethod(Entity effectEntity, EntityQueryContext context, PoolableList<int> targets, TargetEntityFilter primaryTargetFilter)
        {
            // Scoping runs before the choose check, so the decision to ask for a choice is made on
            // the narrowed set.
            TargetScoper.FilterTargets(primaryTargetFilter, targets);
            if (ChooseTargetEffectCreator.ShouldAddChooseTargetEffects(primaryTargetFilter, targets))
            {
                // When a choice is needed, nothing is stored on the entity and only the
                // Primary-phase prompt effects are returned.
                return ChooseTargetEffectCreator.CreateChooseTargetEffects(effectEntity, TargetingPhase.Primary, context);
            }
            TargetChooser.ChooseTargets(primaryTargetFilter, targets);
            // Storing the chosen ids lets later steps, such as FindValidSecondaryTargets in
            // TargetEntityFinder, read them from the entity.
            effectEntity.AddComponent<PrimaryTargets>().AddTargets(targets);
            return CreateEffectsWithPrimaryTargets(targets, effectEntity, context);
        }

        private PoolableList<Effect> CreateEffectsWithPrimaryTargets(List<int> targets, Entity effectEntity, EntityQueryContext context)
        {
            PrimaryTargetFilter primaryTargetFilter = effectEntity.GetComponent<PrimaryTargetFilter>();

            // The filter is read without a null check, so this path requires the entity to carry a
            // PrimaryTargetFilter.
            if (primaryTargetFilter.AdditionalTargetType != AdditionalTargetType.None)
            {
                return CreateEffectsWithAdditionalTargets(targets, effectEntity, context, primaryTargetFilter);
            }

            return CreateEffects(targets, effectEntity, context);
        }

        private PoolableList<Effect> CreateEffectsWithAdditionalTargets(List<int> targets, Entity effectEntity, EntityQueryContext context, TargetEntityFilter filter)
        {
            // The additional effects are built first but appended after the primary ones. For
            // example, primaries A and B, with a1 as A's additional target, give effects in the
            // order A, B, a1.
            PoolableList<Effect> additionalEffects = CreateEffectsForAdditionalTargets(targets, effectEntity, context, filter);

            PoolableList<Effect> results = CreateEffects(targets, effectEntity, context);
            results.AddRange(additionalEffects);
            Instances.Return(additionalEffects);

            return results;
        }

        private PoolableList<Effect> CreateEffectsForAdditionalTargets(List<int> targets, Entity effectEntity, EntityQueryContext context, TargetEntityFilter filter)
        {
            PoolableList<Effect> results = Instances.Acquire<PoolableList<Effect>>(clear: false);

            for (int i = 0; i < targets.Count; i++)
            {
                PoolableList<Effect> effects = CreateEffectsForAdditionalTarget(targets[i], effectEntity, context, filter);
                results.AddRange(effects);
                Instances.Return(effects);
            }

            return results;
        }

        private PoolableList<Effect> CreateEffectsForAdditionalTarget(int target, Entity effectEntity, EntityQueryContext context, TargetEntityFilter filter)
        {
            PoolableList<int> additionalTargets = AdditionalTargetFinder.GetAdditionalTargets(filter, target);

            PoolableList<Effect> effects = CreateEffects(additionalTargets, effectEntity, context);

            for (int i = 0; i < effects.Count; i++)
            {
                // Each additional effect records the primary target that produced it.
                effects[i].AdditionalTargetSourceId = target;
            }

            Instances.Return(additionalTargets);

            return effects;
        }

        private PoolableList<Effect> CreateEffects(List<int> targets, Entity effectEntity, EntityQueryContext context)
        {
            // A stored SecondaryTargets component bypasses the secondary target search, in the
            // same way a stored PrimaryTargets component bypasses the primary one.
            SecondaryTargets secondaryTargets = effectEntity.GetComponent<SecondaryTargets>();

            if (secondaryTargets != null)
            {
                return SecondaryTargetEffectCreator.CreateEffectsForPreselectedSecondaryTargets(effectEntity, targets, secondaryTargets);
            }

            return SecondaryTargetEffectCreator.CreateEffectsForSecondaryTargets(targets, effectEntity, context);
        }

        private TargetEntityFilter GetTargetFilter(Entity effectEntity)
        {
            return effectEntity.GetComponent<PrimaryTargetFilter>();
        }

    }
}
