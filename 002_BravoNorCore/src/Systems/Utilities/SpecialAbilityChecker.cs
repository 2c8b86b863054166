/*
 * Appends, in a fixed order, a SpecialAbilityType for each special ability the entity shows. Armor
 * is detected by component presence, five abilities through EntityUtils.HasGrantableAbility, and
 * HIGH_SCORE through the named abilities of ShowTriggeredIcon.
 */
using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
	public class SpecialAbilityChecker
	{
		/// <summary>
		/// The list is never cleared here, so the results are added after whatever the caller
		/// already put in it.
		/// </summary>
		public virtual void AddSpecialAbilities(List<SpecialAbilityType> abilities, Entity entity)
		{
			if (entity.HasComponent<Armor>())
			{
				abilities.Add(SpecialAbilityType.ARMOR);
			}
			if (EntityUtils.HasGrantableAbility<DamageImmunity>(entity))
			{
				abilities.Add(SpecialAbilityType.DAMAGE_IMMUNITY);
			}
			if (EntityUtils.HasGrantableAbility<Truestrike>(entity))
			{
				abilities.Add(SpecialAbilityType.TRUESTRIKE);
			}
			if (EntityUtils.HasGrantableAbility<Deadly>(entity))
			{
				abilities.Add(SpecialAbilityType.DEADLY);
			}
			if (EntityUtils.HasGrantableAbility<Frenzy>(entity))
			{
				abilities.Add(SpecialAbilityType.FRENZY);
			}
			if (EntityUtils.HasGrantableAbility<Strikethrough>(entity))
			{
				abilities.Add(SpecialAbilityType.STRIKETHROUGH);
			}
			if (HasNamedTriggeredAbility(entity, NamedTriggeredAbility.HIGH_SCORE))
			{
				abilities.Add(SpecialAbilityType.HIGH_SCORE);
			}
		}

		private bool HasNamedTriggeredAbility(Entity card, NamedTriggeredAbility namedAbility)
		{
			ShowTriggeredIcon iconResolver = card.GetComponent<ShowTriggeredIcon>();
			if (iconResolver == null)
				return false;
			// Named abilities are stored as ints, so the enum is cast before the lookup.
			return iconResolver.NamedAbilities.Contains((int)namedAbility);
		}
	}
}
