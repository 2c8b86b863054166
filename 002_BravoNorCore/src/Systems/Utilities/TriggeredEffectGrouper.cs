/*
 * Adds a triggered ability's effects to a group list or to an EffectCollection.
 * SimpleTriggeredEffectGrouper adds them unchanged. BookendedTriggeredEffectGrouper first wraps
 * the group with ability start and end effects built for the effect entity. It skips the wrapping
 * when any effect in the group is in a choose-target phase.
 */
using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
	public class SimpleTriggeredEffectGrouper : TriggeredEffectGrouper
	{
		public void AddGroup(List<Effect> groupEffects, List<Effect> effects, int effectEntityId)
		{
			groupEffects.AddRange(effects);
		}

		public void AddGroup(EffectCollection effectCollection, List<Effect> effects, int effectEntityId)
		{
			effectCollection.AddAfterCurrentGroup(effects);
		}
	}

	public class BookendedTriggeredEffectGrouper : TriggeredEffectGrouper
	{
		[Inject]
		public EffectCreator EffectCreator { private get; set; }
		[Inject]
		public GameStateUtils GameStateUtils { private get; set; }

		/// <summary>
		/// The effects list is changed in place before it is copied, so the caller's list also
		/// gains the bookends.
		/// </summary>
		public void AddGroup(List<Effect> groupEffects, List<Effect> effects, int effectEntityId)
		{
			ProcessEffectGroup(effects, effectEntityId);
			groupEffects.AddRange(effects);
		}

		public void AddGroup(EffectCollection effectCollection, List<Effect> effects, int effectEntityId)
		{
			ProcessEffectGroup(effects, effectEntityId);
			effectCollection.AddAfterCurrentGroup(effects);
		}

		/// <summary>
		/// For example, [A, B] with no targeting becomes [Start, A, B, End]. If either effect needs
		/// target choice, the list stays [A, B].
		/// </summary>
		public void ProcessEffectGroup(List<Effect> effects, int effectEntityId)
		{
			if (!NeedsToChooseTargets(effects))
			{
				AddBookendEffects(effects, effectEntityId);
			}
		}

		private bool NeedsToChooseTargets(List<Effect> effects)
		{
			for (int i = 0; i < effects.Count; i++)
			{
				Effect effect = effects[i];

				if (GameStateUtils.IsEffectChooseTargetPhase(effect))
				{
					return true;
				}
			}

			return false;
		}

		private void AddBookendEffects(List<Effect> effects, int effectEntityId)
		{
			Effect abilityStartEffect = this.EffectCreator.CreateAbilityStartEffect(effectEntityId);
			Effect abilityEndEffect = this.EffectCreator.CreateAbilityEndEffect(effectEntityId);
			effects.Insert(0, abilityStartEffect);
			effects.Add(abilityEndEffect);
		}
	}
}
