/*
 * Answers questions about effect entities. Cards list these through their EffectEntities
 * component, and each effect entity points back to its card through EffectEntity.SourceId. The
 * methods read grouping, source, Continuous and PlayTrigger data, find a card's first on-play
 * effect that needs a client-chosen target, and compute an effect's valid targets by running
 * TargetEntityFinder and then TriggeredEffectTargetScoper.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Core.Systems.Utilities;

namespace BravoNor.Core.Utilities
{
	public class EffectEntityUtils
	{
		[Inject] public EntityModel EntityModel {set; private get;}
		[Inject] public InstanceManager Instances {set; private get;}
		[Inject] public TargetEntityFinder Finder {set; private get;}
		[Inject] public TriggeredEffectTargetScoper TargetScoper {set; private get;}

		public virtual int GetAbilityGroupId(int effectEntityId)
		{
			// The id has to name an existing entity; only a missing EffectEntityGrouping component
			// is mapped to -1.
			EffectEntityGrouping effectEntityGrouping = EntityModel.GetEntityById (effectEntityId).GetComponent <EffectEntityGrouping>();
			if (effectEntityGrouping == null)
			{
				return -1;
			}
			return effectEntityGrouping.AbilityGroupId;
		}

		public virtual int GetSourceCardId(int effectEntityId)
		{
            Entity effectEntity = EntityModel.GetEntityById (effectEntityId);
            return GetSourceCardId(effectEntity);
		}

        public virtual int GetSourceCardId(Entity effectEntity)
        {
			// A missing entity and a missing EffectEntity component both give -1, so callers
			// cannot tell the two cases apart.
			if (effectEntity == null) {
				return -1;
			}
            
			var effectComponent = effectEntity.GetComponent<EffectEntity>();
			if (effectComponent == null)
			{
				return -1;
			}
			return effectComponent.SourceId;
        }

		public virtual bool IsContinuousEffect(int effectEntityId)
		{
			return EntityModel.GetEntityById (effectEntityId).HasComponent <Continuous>();
		}

		public virtual bool IsOnPlayTargetedEffect(int effectEntityId)
		{
			Entity effectEntity = EntityModel.GetEntityById (effectEntityId);
            // An effect qualifies only when it both triggers on play and lets the client choose a
            // primary or secondary target.
            return effectEntity.HasComponent<PlayTrigger>() && HasTargeting(effectEntity);
		}

        private bool HasTargeting(Entity effectEntity)
        {
            PrimaryTargetFilter primaryTargetFilter = effectEntity.GetComponent<PrimaryTargetFilter>();
            // A primary filter is required before the secondary one is considered. For example, an
            // effect with only a client-selected secondary filter returns false.
            if (primaryTargetFilter == null) {
                return false;
            }

            if (primaryTargetFilter.SelectionType == TargetSelectionType.SelectedByClient) {
                return true;
            }

            SecondaryTargetFilter secondaryTargetFilter = effectEntity.GetComponent<SecondaryTargetFilter>();
            if (secondaryTargetFilter == null) {
                return false;
            }

            return secondaryTargetFilter.SelectionType == TargetSelectionType.SelectedByClient;
        }

		public virtual Entity GetFirstOnPlayTriggeredAndTargetedEffectEntity(int cardId)
		{
			EffectEntities effectEntitiesContainer = EntityModel.GetEntityById (cardId).GetComponent <EffectEntities>();
			if (effectEntitiesContainer == null)
			{
				return null;
			}
			// Effects are checked in EntityIds order and the first match wins; a card without
			// EffectEntities yields null.
			foreach (var effectEntityId in effectEntitiesContainer.EntityIds) {
				if (IsOnPlayTargetedEffect (effectEntityId)) {
					return EntityModel.GetEntityById (effectEntityId);
				}
			}
			return null;
		}

		public virtual PoolableList<int> GetValidTargetsForEffectEntity(int effectEntityId)
		{
            Entity effectEntity = EntityModel.GetEntityById(effectEntityId);
            // The pooled query context goes back to the pool once filtering is done. The target
            // list is not returned to the pool, so it passes to the caller.
            EntityQueryContext context = Instances.Acquire <EntityQueryContext>(true);
            // The query runs with the effect's source card as its source.
            context.SourceId = effectEntity.GetComponent <EffectEntity>().SourceId;
			PoolableList <int> validTargetIds = Finder.FindValidPrimaryTargets(effectEntity, context);

            PrimaryTargetFilter primaryTargetFilter = effectEntity.GetComponent <PrimaryTargetFilter>();
            // The scoper receives the same list that is returned, so any narrowing it does shows
            // up in the result.
            TargetScoper.FilterTargets (primaryTargetFilter, validTargetIds);

            Instances.Return(context);

			return validTargetIds;
		}
	}
}
