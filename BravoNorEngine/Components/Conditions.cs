/*
 * Filter components that each carry an EntityQuery. The ones also marked Condition serve as
 * conditions, while the target filters add the settings for picking primary or secondary targets.
 */
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;

namespace BravoNor.Engine.Components
{
    /// <summary>
    /// An empty marker interface extending Component; the filter classes below implement it
    /// alongside EntityFilter.
    /// </summary>
    public interface Condition : Component
    {
    }

    public class EntityFilter : Component
    {
        public EntityQuery Query;
    }

    public class TargetEntityFilter : EntityFilter
    {
        public TargetSelectionType SelectionType;
        public int NumTargets;
        public TargetScopeType TargetScopeType;
        public TargetScopeSortValue TargetScopeSortValue;
        public TargetScopeSortMethod TargetScopeSortMethod;
        public AdditionalTargetType AdditionalTargetType;
        /// <summary>
        /// A second query, kept apart from the inherited Query.
        /// </summary>
        public EntityQuery AdditionalTargetQuery;
    }

    public class PrimaryTargetFilter : TargetEntityFilter { }
    public class SecondaryTargetFilter : TargetEntityFilter { }

    public class TriggerSourceFilter : EntityFilter, Condition { }
    public class TriggerTargetFilter : EntityFilter, Condition { }
    public class SelfEntityFilter : EntityFilter, Condition { }
    public class SelfLaneEntityFilter : EntityFilter, Condition { }
    public class TargetLaneEntityFilter : EntityFilter, Condition { }

    public class PlayerInfoCondition : EntityFilter, Condition
    {
        public FactionType Faction;
    }

    public class QueryEntityCondition : EntityFilter, Condition
    {
        /// <summary>
        /// Finder is a second query, in addition to the inherited Query.
        /// </summary>
        public EntityQuery Finder;
        public QueryEntityConditionEvaluationType ConditionEvaluationType;
    }

    /// <summary>
    /// The only condition here without an EntityQuery: it holds an EffectValue, a comparison
    /// operator and a number to compare with.
    /// </summary>
    public class EffectValueCondition : Condition
    {
        public EffectValue EffectValue;
        public StatComparisonOperator ComparisonOperator;
        public int ValueAmount;
    }
}
