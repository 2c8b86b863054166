/*
 * Clears everything that has built up on a card entity so it goes back to its base state.
 * RemovePermanentComponents hands the card to each injected resetter in turn.
 * RemoveTemporaryComponents strips the per-combat and death marker components. Reset runs both and
 * then logs a CardResetRecord to History. ResetWithoutRecord does the same work without logging.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems.Utilities
{
	public class CardResetter
	{
		[Inject]
		public AttackResetter AttackResetter { private get; set; }
		[Inject]
		public HealthResetter HealthResetter { private get; set; }
		[Inject]
		public SunCostResetter SunCostResetter { private get; set; }
		[Inject]
		public ContinuousEffectRemover ContinuousEffectRemover { private get; set; }
		[Inject]
		public GrantableAbilityResetter GrantableAbilityResetter { private get; set; }
		[Inject]
		public MarkerComponentResetter MarkerComponentResetter { private get; set; }
		[Inject]
		public ActiveTargetRemover ActiveTargetRemover { private get; set; }
		[Inject]
		public History History { private get; set; }

		/// <summary>
		/// Permanent state is cleared before temporary state, and the history record is written
		/// only after both are done, so the record never comes before the reset it describes.
		/// </summary>
		public virtual void Reset(Entity card)
		{
			RemovePermanentComponents(card);
			RemoveTemporaryComponents(card);

			CardResetRecord record = History.AddRecord<CardResetRecord>();
			record.CardId = card.Id;
		}

		/// <summary>
		/// Same two steps as Reset, but History is not touched.
		/// </summary>
		public virtual void ResetWithoutRecord(Entity card)
		{
			RemovePermanentComponents(card);
			RemoveTemporaryComponents(card);
		}

		public virtual void RemovePermanentComponents(Entity card)
		{
			// The card is dropped from active targets before its stats are reset.
			this.ActiveTargetRemover.RemoveFromActiveTargets(card.Id);
			this.AttackResetter.Reset(card);
			this.HealthResetter.Reset(card);
			this.SunCostResetter.Reset(card);
			this.ContinuousEffectRemover.RemoveContinuousEffects(card);
			this.GrantableAbilityResetter.Reset(card);
			this.MarkerComponentResetter.Reset(card);
		}

		/// <summary>
		/// Each removal here is unconditional, so a card that lacks some of these components still
		/// passes through.
		/// </summary>
		private static void RemoveTemporaryComponents(Entity card)
		{
			card.RemoveComponent<LaneCombatHistory>();
			card.RemoveComponent<LethalDamageList>();
			card.RemoveComponent<MarkedForDeath>();
			card.RemoveComponent<Dead>();
		}
	}
}
