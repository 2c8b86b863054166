/*
 * Builds the per-turn effect list for every player of faction TFaction. Each entity with both
 * Player and TFaction components gets its own run of effects in order: the registered pre-effects
 * in registration order, then the TBlockingEffectType blocker, then a PlayerPhaseEndEffect, all
 * targeting that player. The list and its effects come from the instance pool, and the caller owns
 * them.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems.Utilities
{
	public class PlayerPhaseEffectsFactory<TFaction, TBlockingEffectType> : TurnEffectsFactory
		where TFaction : Faction
		where TBlockingEffectType : Effect
	{
		[Inject]
		public InstanceManager Instances { private get; set; }

		[Inject]
		public EntityFinder Finder { private get; set; }

		readonly List<Type> PreEffectTypes = new List<Type>();

		/// <summary>
		/// Built once per factory with plain new rather than from the pool, and reused on every
		/// call.
		/// </summary>
		readonly EntityQuery PlayerQuery = CreatePlayerQuery();

		public PoolableList<Effect> CreateTurnEffects()
		{
			var effects = Instances.Acquire<PoolableList<Effect>>();

			foreach (var player in Finder.FindEntities(PlayerQuery))
			{
				AddEffectsForPlayer(player, effects);
			}

			return effects;
		}

		/// <summary>
		/// Types must be registered before CreateTurnEffects; registering a type twice yields two
		/// effects of it per player.
		/// </summary>
		public void AddPreEffectType<T>() where T : Effect
		{
			PreEffectTypes.Add(typeof(T));
		}

		static EntityQuery CreatePlayerQuery()
		{
			var query = new CompositeAllQuery();
			query.AddQuery(new HasComponentQuery(typeof(Player)));
			query.AddQuery(new HasComponentQuery(typeof(TFaction)));
			return query;
		}

		void AddEffectsForPlayer(Entity player, ICollection<Effect> effects)
		{
			var playerId = player.Id;
			// Example: pre types A and B with one matching player of id 7 produce A(7), B(7),
			// blocker(7), phase end(7).
			AddPreEffects(effects, playerId);
			AddEffect(typeof(TBlockingEffectType), effects, playerId);
			AddEffect(typeof(PlayerPhaseEndEffect), effects, playerId);
		}

		void AddPreEffects(ICollection<Effect> effects, int targetId)
		{
			foreach (var effectType in PreEffectTypes)
			{
				AddEffect(effectType, effects, targetId);
			}
		}

		void AddEffect(Type effectType, ICollection<Effect> effects, int targetId)
		{
			var effect = (Effect) Instances.Acquire(effectType);
			effect.TargetId = targetId;
			effects.Add(effect);
		}
	}
}
