/*
 * Decides how the hero superblock works. It checks whether an attacker's hit can be blocked at
 * all, whether a target is eligible to block, and whether a blocker's meter is full.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems.Utilities
{
    public class HeroBlockValidator
    {
		[Inject]
		public HealthCalculator HealthCalculator { private get; set; }

		/// <summary>
		/// A null source, or a source with no Truestrike, can be blocked. Only an active Truestrike
		/// prevents the block.
		/// </summary>
		public bool CanBeBlocked(Entity source)
		{
			if (source == null)
			{
				return true;
			}

			Truestrike truestrike = source.GetComponent<Truestrike>();
			if (truestrike == null)
			{
				return true;
			}

			return !truestrike.IsActive();
		}

		/// <summary>
		/// A target needs both SuperBlocker and Health, and its health must not exceed
		/// HealthThreshold. For example, with a threshold of 10, health 10 can block and health 11
		/// cannot.
		/// </summary>
		public bool CanBlock(Entity target)
		{
			if(target == null)
			{
				return false;
			}

			SuperBlocker blocker = target.GetComponent<SuperBlocker>();
			if(blocker == null)
			{
				return false;
			}

			Health health = target.GetComponent<Health>();
			if(health == null)
			{
				return false;
			}

			if(HealthCalculator.CalculateHealth(health) > blocker.HealthThreshold)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// The meter counts as full once MeterValue reaches MeterMax or goes past it.
		/// </summary>
		public bool ShouldBlockDamage(SuperBlocker blocker)
		{
			return blocker.MeterValue >= blocker.MeterMax;
		}
	}
}
