/*
 * Turns an attack-in-lane effect into concrete damage effects and queues them. ProcessEffect
 * cancels the attack when the entity named by TargetId is gone. Otherwise it builds the damage
 * list in one of two ways, depending on AttackAsFighter. Each new effect inherits the attack's
 * effect entity and context. The list is then added to the current effect group and handed back to
 * the instance pool.
 */
using System.Collections.Generic;

using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;
using BravoNor.Engine.Records;

using BravoNor.Core.Systems.Utilities;

namespace BravoNor.Core.Systems
{
	/// <summary>
	/// Handles behaviour for AttackInLaneEffects, which represent a Troop's standard attack action.
	/// 
	/// This system cancels the effect if its target no longer exists, and otherwise queues the
	/// damage effects created for the attack.
	/// </summary>
	public class AttackInLaneSystem : EffectSystem
	{
		[Inject] public CombatEffectCreator			CombatUtils			{ private get; set; } = null!;
		[Inject] public InstanceManager				InstanceManager		{ private get; set; } = null!;
		[Inject] public EffectCollection			EffectQueue			{ private get; set; } = null!;
		[Inject] public EntityModel					Model				{ private get; set; } = null!;

		public void RegisterEffectHandlers(EffectRouter router)
		{
			router.RegisterForEffect<AttackInLaneEffect>(ProcessEffect);
		}

		/// <summary>
		/// The lookup uses TargetId even though the local is called attacker; a missing target
		/// entity cancels the whole attack before any damage effects are built.
		/// </summary>
		public void ProcessEffect(AttackInLaneEffect effect) {
			Entity? attacker = Model.GetEntityById(effect.TargetId);
			if (attacker is null) {
				effect.Cancel();
				return;
			}
			CreateAndAddAttackEffects(effect);
		}

		private void CreateAndAddAttackEffects(AttackInLaneEffect effect) {
			var damageEffects = CreateEffects(effect);
			QueueEffects(damageEffects);
			// The pooled list is released only after its effects have been queued, so it must not
			// be touched after this call.
			InstanceManager.Return(damageEffects);
		}

		private PoolableList<Effect> CreateEffects(AttackInLaneEffect effect)
		{
			var list = CreateDamageEffectList(effect);
			for (int i = 0; i < list.Count; i++)
			{
				SetEffectData(list[i], effect);
			}
			return list;
		}

		private static void SetEffectData(Effect damageEffect, Effect originalEffect) {
			// Validation is switched off on each damage effect; the only existence check for this
			// attack is the one on TargetId in ProcessEffect.
			damageEffect.RequiresTargetValidation = false;
			damageEffect.EffectEntityId = originalEffect.EffectEntityId;
			damageEffect.Context.CopyFrom(originalEffect.Context);
		}

		/// <summary>
		/// The fighter path takes only the target id, while the lane path also passes the source
		/// and DamageAmount.
		/// </summary>
		private PoolableList<Effect> CreateDamageEffectList(AttackInLaneEffect effect)
		{
			if (effect.AttackAsFighter)
			{
				return CombatUtils.CreateEffectsForFighter(effect.TargetId);
			}
			return CombatUtils.CreateEffectsForAttackingInLane(effect.SourceId,
					effect.TargetId, effect.DamageAmount);
		}

		private void QueueEffects(ICollection<Effect> effects) {
			// Empty lists are skipped so that no empty batch is added to the current group.
			if (effects.Count > 0)
			{
				EffectQueue.AddToCurrentGroup(effects);
			}
		}
	}
}
