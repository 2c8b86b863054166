/*
 * Narrows a target list to the entries that tie for the best value on the filter's sort stat,
 * attack or health. FilterTargets stores the sort value and method in fields, sorts with
 * CompareTargets, which reads those fields, and then cuts everything after the leading run of
 * equal values.
 */
using System;
using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems.Utilities
{
	public class TriggeredEffectTargetScoper
	{
		/// <summary>
		/// Shared with CompareTargets. These fields must be set before Sort runs, because
		/// List.Sort's comparer cannot take extra arguments.
		/// </summary>
		private TargetScopeSortValue SortValue;
		private TargetScopeSortMethod SortMethod;
		[Inject]
		public EntityModel EntityModel { private get; set; }
		[Inject]
		public AttackCalculator AttackCalculator { private get; set; }
		[Inject]
		public HealthCalculator HealthCalculator { private get; set; }

		public virtual void FilterTargets(TargetEntityFilter targetFilter, List<int> targets)
		{
			if (ShouldNotFilter(targetFilter, targets))
				return;

			SortValue = targetFilter.TargetScopeSortValue;
			SortMethod = targetFilter.TargetScopeSortMethod;

			SortListByScopeCriteria(targets);

			FilterNonBestSortedTargets(targets, SortValue);
		}

		/// <summary>
		/// No filter, a NONE scope or sort method, or at most one target means the list is returned
		/// unchanged.
		/// </summary>
		private bool ShouldNotFilter(TargetEntityFilter targetFilter, List<int> targets)
		{
			return targetFilter == null ||
				targetFilter.TargetScopeType == TargetScopeType.NONE ||
				targetFilter.TargetScopeSortMethod == TargetScopeSortMethod.NONE ||
				targets.Count <= 1;
		}

		/// <summary>
		/// Keeps the first entry and every following entry with the same value. For example, sorted
		/// values [5, 5, 3] keep two targets.
		/// </summary>
		private void FilterNonBestSortedTargets(List<int> sortedTargets, TargetScopeSortValue sortValue)
		{
			int firstValue = CalculateSortedValueFromEntityId(sortedTargets[0], sortValue);
			int numTargetToSave = 1;
			for (; numTargetToSave < sortedTargets.Count; numTargetToSave++)
			{
				if (CalculateSortedValueFromEntityId(sortedTargets[numTargetToSave], sortValue) != firstValue)
					break;
			}
			sortedTargets.RemoveRange(numTargetToSave, sortedTargets.Count - numTargetToSave);
		}

		private void SortListByScopeCriteria(List<int> targets)
		{
			targets.Sort(CompareTargets);
		}
		
		private int CompareTargets(int entityId1, int entityId2)
		{
			int firstValue = CalculateSortedValueFromEntityId(entityId1, SortValue);
			int secondValue = CalculateSortedValueFromEntityId(entityId2, SortValue);
			return StatComparisonEvaluator.CompareValueForSort(firstValue, secondValue, SortMethod);
		}
		
		private int CalculateSortedValueFromEntityId(int entityId, TargetScopeSortValue sortValue)
		{
			Entity entity = EntityModel.GetEntityById(entityId);
			switch (sortValue)
			{
				case TargetScopeSortValue.ATTACK:
					Attack attack = entity.GetComponent<Attack>();
					return this.AttackCalculator.CalculateAttack(attack);
				case TargetScopeSortValue.HEALTH:
					Health health = entity.GetComponent<Health>();
					return HealthCalculator.CalculateHealth(health);
				// Any other sort value gives every entity 0, so all of them tie and every target
				// is kept.
				default:
					return 0;
			}
		}
	}
}
