/*
 * Applies a gain-sun effect to the SunCounter of the target entity and records the result. The sun
 * change is a duration-bound IntModifier tagged with the effect's group id. Its size is the delta
 * that FloorDeltaCalculator derives from the requested amount and the currently available sun. A
 * target that is missing or lacks a SunCounter is ignored, with no record.
 */
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Components;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Records;

using BravoNor.Core.Systems.Utilities;

namespace BravoNor.Core.Systems
{
	public class GainSunSystem : EffectSystem
	{
		[Inject] public EntityModel 						Model					{ private get; set; } = null!;
		[Inject] public InstanceManager						Instances				{ private get; set; } = null!;
		[Inject] public History								History					{ private get; set; } = null!;
		[Inject] public SunCountCalculator					SunCountCalculator		{ private get; set; } = null!;

		public void RegisterEffectHandlers(EffectRouter router) {
			router.RegisterForEffect<GainSunEffect>(ProcessEffect);
		}

		private void ProcessEffect(GainSunEffect effect) {
			// The null check covers both a missing entity and an entity without a SunCounter.
			SunCounter? sunCounter = GetSunCounter(effect.TargetId);
			if (sunCounter is not null) {
				int amountIncremented = AddSun(effect, sunCounter);
				RecordSunAdded(effect, sunCounter, amountIncremented);
			}
		}

		private SunCounter? GetSunCounter(int entityId) {
			Entity? entity = Model.GetEntityById(entityId);
			if (entity is null) {
				return null;
			}
			return entity.GetComponent<SunCounter>();
		}

		/// <returns>
		/// The amount that the sun was incremented by as a result of the effect.
		/// </returns>
		private int AddSun(GainSunEffect effect, SunCounter sunCounter) {
			int oldSunAmount = SunCountCalculator.GetAvailableSun(sunCounter);
			// The applied delta depends on the current available sun as well as effect.Amount, so
			// it can differ from the requested amount.
			int delta = FloorDeltaCalculator.FloorDelta(effect.Amount, oldSunAmount, 0);

			// Adding a modifier leaves the base amount untouched, and the gain lasts for the
			// effect's Duration.
			var sunAmountModifier = Instances.Acquire<IntModifier>(true);
			sunAmountModifier.Duration = effect.Duration;
			sunAmountModifier.AdditiveAmount = delta;
			// The effect's group id is passed with the modifier so it is tied to that group.
			sunCounter.Amount.AddModifier(sunAmountModifier, effect.GroupId);
			return delta;
		}

		private void RecordSunAdded(GainSunEffect effect, SunCounter sunCounter, int amountIncremented) {
			var record = History.AddRecord<GainSunRecord>();
			record.AmountIncremented = amountIncremented;
			// Available sun is read again after the modifier is added, so the record shows the
			// total after the gain.
			record.AvailableSun = SunCountCalculator.GetAvailableSun(sunCounter);
			record.EffectEntityId = effect.EffectEntityId;
			record.SourceId = effect.SourceId;
			record.TargetId = effect.TargetId;
		}
	}
}
