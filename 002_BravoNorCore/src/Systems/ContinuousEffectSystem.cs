/*
 * Re-evaluates every entity carrying a Continuous component after every routed effect, because it
 * registers for all effect types. The incoming effect is converted into one pooled query context,
 * which is shared by all checks in the loop and returned at the end. Each continuous entity needs
 * an EffectEntity component and a source entity that still exists. When it has both,
 * TriggerValidator decides whether its effects are applied or its active effects removed.
 */
using System.Collections.Generic;

using BravoNor.Engine;
using BravoNor.Engine.Queries;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Components;

using BravoNor.Core.Systems.Utilities;

namespace BravoNor.Core.Systems
{
	public class ContinuousEffectSystem : EffectSystem
	{
		[Inject] public InstanceManager						Instances			{ private get; set; } = null!;
		[Inject] public EntityFinder						Finder				{ private get; set; } = null!;
		[Inject] public TriggerValidator					Validator			{ private get; set; } = null!;
		[Inject] public ContinuousEffectApplier 			EffectApplier		{ private get; set; } = null!;
		[Inject] public ContinuousEffectRemover				EffectRemover		{ private get; set; } = null!;
		[Inject] public EntityModel 						Model				{ private get; set; } = null!;

		/// <summary>
		/// Built once per system instance and reused for every effect, unlike the pooled query in
		/// CreateLaneSystem.
		/// </summary>
		private readonly EntityQuery ContinuousEffectQuery = new HasComponentQuery(typeof(Continuous));

		public void RegisterEffectHandlers(EffectRouter router) {
			// Routing every effect type here means this loop runs once per processed effect,
			// whatever its kind.
			router.RegisterForAllEffects(ProcessEffect);
		}

		public void ProcessEffect(Effect effect) {
			EntityQueryContext context = effect.ToEntityQueryContext(Instances);
			var continuousEffectEntities = FindContinuousEffects();
			foreach (Entity continuousEffect in continuousEffectEntities) {
				CheckContinuousEffect(continuousEffect, context);
			}
			// The context goes back to the pool only after all continuous entities have been
			// checked, because the loop shares it.
			Instances.Return(context);
		}

		private IEnumerable<Entity> FindContinuousEffects() {
			return Finder.FindEntities(ContinuousEffectQuery);
		}

		private bool GetConditionState(Entity continuousEffect, EntityQueryContext context) {
			return Validator.ShouldTriggerEffect(continuousEffect, context);
		}

		/// <summary>
		/// Entities without an EffectEntity component, or whose source entity no longer exists, are
		/// skipped silently; nothing is applied or removed for them.
		/// </summary>
		private void CheckContinuousEffect(Entity continuousEffect, EntityQueryContext context) {
			var effectEntity = continuousEffect.GetComponent<EffectEntity>();
			if (effectEntity is null) {
				return;
			}
			Entity? source = Model.GetEntityById(effectEntity.SourceId);
			if (source is null) {
				return;
			}
			CreateEffects(continuousEffect, context, source.Id);
		}

		private void CreateEffects(Entity continuousEffect, EntityQueryContext context, int sourceId) {
			// The shared context is overwritten with each entity's source, so validation and
			// application see that source as self.
			context.SelfId = sourceId;
			if (GetConditionState(continuousEffect, context)) {
				EffectApplier.ApplyEffects(continuousEffect, context, sourceId);
			} else {
				// A failed condition actively removes previously applied effects rather than
				// leaving them in place.
				EffectRemover.RemoveActiveEffects(continuousEffect);
			}
		}
	}
}
