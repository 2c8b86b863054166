/*
 * Builds a pooled list of player entities in which any player with a Zombies component is placed
 * ahead of the others.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
	public class PlayerSorter
	{
		[Inject]
		public EntityModel Model { private get; set; }
		[Inject]
		public InstanceManager Instances { private get; set; }

		public PoolableList<Entity> GetPlayersSortedInCombatOrder(IEnumerable<int> playerIds)
		{
			// The list comes from the pool and is returned to the caller, who owns it from then
			// on.
			PoolableList<Entity> playersSortedInCombatOrder = Instances.Acquire<PoolableList<Entity>>(true);

			foreach (int playerId in playerIds)
			{
				Entity player = Model.GetEntityById(playerId);
				if (player.HasComponent<Zombies>())
				{
					// Each zombie player is inserted at index 0, so several zombie players end up
					// in reverse input order. For example, ids [1, 2], where only 2 has Zombies,
					// give [2, 1].
					playersSortedInCombatOrder.Insert(0, player);
				}
				else
				{
					playersSortedInCombatOrder.Add(player);
				}
			}

			return playersSortedInCombatOrder;
		}

		/// <summary>
		/// Sorts the lane's active players.
		/// </summary>
		public PoolableList<Entity> GetPlayersSortedInCombatOrder(Lane lane)
		{
			return GetPlayersSortedInCombatOrder(lane.GetActivePlayers());
		}
	}
}
