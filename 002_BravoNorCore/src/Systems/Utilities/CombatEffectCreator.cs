/*
 * Produces combat damage effects and leaves the per-fighter work to FighterDamageEffectCreator.
 * For a whole lane it walks the players in the order PlayerSorter gives, and each player's
 * fighters in the order the Lane lists them. Every fighter's effects are joined into one pooled
 * list.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
	public class CombatEffectCreator
	{
		[Inject]
		public EntityModel Entities{ private get; set; }

		[Inject]
		public InstanceManager InstanceManager{ private get; set; }

		[Inject]
		public PlayerSorter PlayerSorter{ private get; set; }

		[Inject]
		public FighterDamageEffectCreator FighterDamageEffectCreator{ private get; set; }
				
		
		
		public virtual PoolableList<Effect> CreateEffectsForFighter(int fighterId)
		{
			return FighterDamageEffectCreator.CreateEffectsForFighter (fighterId);
		}
		
		public virtual PoolableList<Effect> CreateEffectsForFighterInLane(Entity fighter, int laneId)
		{
			return FighterDamageEffectCreator.CreateEffectsForFighterInLane (fighter, laneId);
		}
		
		public virtual PoolableList<Effect> CreateEffectsForAttackingInLane(int sourceCardId, int laneId, int damage)
		{
			return FighterDamageEffectCreator.CreateEffectsForAttackingInLane (sourceCardId, laneId, damage);
		}
		
		public virtual PoolableList<Effect> CreateCombatEffectsForLane(int laneId)
		{
			// The result list is acquired from the pool and returned to the caller. The
			// sorted-player list and each per-fighter list are temporary and go back to the pool
			// once used.
			PoolableList<Effect> combatEffects = InstanceManager.Acquire<PoolableList<Effect>>();
			
			Lane lane = Entities.GetComponentByEntityId<Lane> (laneId);
			PoolableList<Entity> sortedPlayers = PlayerSorter.GetPlayersSortedInCombatOrder (lane);
			
			foreach (Entity player in sortedPlayers)
			{
				List<int> fighters = lane.GetFightersForPlayer (player.Id);
				CreateEffectsForFighters(laneId, fighters, combatEffects);
			}
			
			InstanceManager.Return (sortedPlayers);
			
			return combatEffects;
		}

		private void CreateEffectsForFighters(int laneId, IEnumerable<int> fighters, List<Effect> effectList)
		{
			foreach (int fighterId in fighters)
			{
				Entity fighter = Entities.GetEntityById(fighterId);
				PoolableList<Effect> fightersCombatEffects = FighterDamageEffectCreator.CreateEffectsForFighterInLane(fighter, laneId);
				// The copy must come before the list is returned to the pool, because after Return
				// the list is no longer this method's to read.
				effectList.AddRange(fightersCombatEffects);
				
				InstanceManager.Return(fightersCombatEffects);
			}
		}
	}
}
