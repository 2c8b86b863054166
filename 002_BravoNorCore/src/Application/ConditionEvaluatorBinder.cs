/*
 * Builds one MappedConditionEvaluator, binds it in the injector as the ConditionEvaluator, and
 * then registers one evaluator instance per condition type on it. AddBindings drives the work,
 * AddContextEntityEvaluators chooses the pairs, and three generic factory helpers each construct
 * an evaluator with new, let the injector fill its dependencies and hand it back. The bound value
 * and the object being filled are the same instance, so registrations made after the bind are
 * still seen by anything that later resolves ConditionEvaluator.
 */
namespace BravoNor.Core.Application
{
    using strange.extensions.injector.api;

    using BravoNor.Core.Systems.Utilities;
    using BravoNor.Engine.Components;

    public class ConditionEvaluatorBinder
    {
        public static void AddBindings(IInjector injector)
        {
            MappedConditionEvaluator mappedConditionEvaluator = new MappedConditionEvaluator();

            // ToValue binds this existing instance, so each resolution of ConditionEvaluator
            // yields this same object rather than a new one.
            injector.binder.Bind<ConditionEvaluator>().ToValue(mappedConditionEvaluator);
            AddContextEntityEvaluators(injector, mappedConditionEvaluator);
        }

        /// <summary>
        /// Each condition or filter type is paired with its own evaluator instance. Only the three
        /// entity-filter types get a ContextEntityConditionEvaluator holding a provider; the
        /// remaining types get evaluators built through the other two helpers.
        /// </summary>
        private static void AddContextEntityEvaluators(IInjector injector, MappedConditionEvaluator mappedEvaluator)
        {
            ConditionEvaluator targetContextEntityConditionEvaluator =
                CreateContextEntityConditionEvaluator<TargetEntityProvider>(injector);

            mappedEvaluator.RegisterEvaluator<TriggerTargetFilter>(targetContextEntityConditionEvaluator);

            ConditionEvaluator sourceContextEntityConditionEvaluator =
                CreateContextEntityConditionEvaluator<SourceEntityProvider>(injector);

            mappedEvaluator.RegisterEvaluator<TriggerSourceFilter>(sourceContextEntityConditionEvaluator);

            ConditionEvaluator selfContextEntityConditionEvaluator =
                CreateContextEntityConditionEvaluator<SelfEntityProvider>(injector);

            mappedEvaluator.RegisterEvaluator<SelfEntityFilter>(selfContextEntityConditionEvaluator);

            ConditionEvaluator selfLaneContainsConditionEvaluator =
                CreateLaneContainsConditionEvaluator<SelfEntityProvider, SelfLaneContainsConditionEvaluator>(injector);

            mappedEvaluator.RegisterEvaluator<SelfLaneEntityFilter>(selfLaneContainsConditionEvaluator);

            ConditionEvaluator targetLaneContainsConditionEvaluator =
                CreateLaneContainsConditionEvaluator<SelfEntityProvider, TargetLaneContainsConditionEvaluator>(injector);

            mappedEvaluator.RegisterEvaluator<TargetLaneEntityFilter>(targetLaneContainsConditionEvaluator);
            ConditionEvaluator playerInfoConditionEvaluator =
                CreateContextlessConditionEvaluator<PlayerInfoConditionEvaluator>(injector);

            mappedEvaluator.RegisterEvaluator<PlayerInfoCondition>(playerInfoConditionEvaluator);

            ConditionEvaluator oncePerTurnConditionEvaluator =
                CreateContextlessConditionEvaluator<OncePerTurnConditionEvaluator>(injector);

            mappedEvaluator.RegisterEvaluator<OncePerTurnCondition>(oncePerTurnConditionEvaluator);

            ConditionEvaluator oncePerGameConditionEvaluator =
                CreateContextlessConditionEvaluator<OncePerGameConditionEvaluator>(injector);

            mappedEvaluator.RegisterEvaluator<OncePerGameCondition>(oncePerGameConditionEvaluator);

            ConditionEvaluator queryEntityConditionEvaluator =
                CreateContextlessConditionEvaluator<QueryEntityConditionEvaluator>(injector);

            mappedEvaluator.RegisterEvaluator<QueryEntityCondition>(queryEntityConditionEvaluator);

            ConditionEvaluator effectValueConditionEvaluator =
                CreateContextlessConditionEvaluator<EffectValueConditionEvaluator>(injector);
            mappedEvaluator.RegisterEvaluator<EffectValueCondition>(effectValueConditionEvaluator);
        }

        /// <summary>
        /// The provider and the evaluator are each created and injected, and only then is the
        /// provider assigned to EntityProvider. The evaluator returned therefore carries a provider
        /// of type T.
        /// </summary>
        private static ConditionEvaluator CreateContextEntityConditionEvaluator<T>(IInjector injector) where T : ContextEntityProvider, new()
        {
            T contextEntityProvider = new T();
            injector.Inject(contextEntityProvider);

            ContextEntityConditionEvaluator contextEntityConditionEvaluator = new ContextEntityConditionEvaluator();
            injector.Inject(contextEntityConditionEvaluator);
            contextEntityConditionEvaluator.EntityProvider = contextEntityProvider;

            return contextEntityConditionEvaluator;
        }

        /// <summary>
        /// T must be a ContextEntityProvider and V a LaneContainsConditionEvaluator, and both need
        /// parameterless constructors. The method returns the injected V.
        /// </summary>
        private static ConditionEvaluator CreateLaneContainsConditionEvaluator<T, V>(IInjector injector)
            where T : ContextEntityProvider, new()
            where V : LaneContainsConditionEvaluator, new()
        {
            T contextEntityProvider = new T();
            injector.Inject(contextEntityProvider);

            V laneContainsConditionEvaulator = new V();
            injector.Inject(laneContainsConditionEvaulator);

            return laneContainsConditionEvaulator;
        }

        /// <summary>
        /// Used for conditions that need no context entity. The evaluator is built with its
        /// parameterless constructor and gets its dependencies only through injection.
        /// </summary>
        private static ConditionEvaluator CreateContextlessConditionEvaluator<T>(IInjector injector) where T : ConditionEvaluator, new()
        {
            T conditionEvaluator = new T();
            injector.Inject(conditionEvaluator);

            return conditionEvaluator;
        }
    }
}
