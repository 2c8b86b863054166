/*
 * Looks up lane entities and the one-time-effect zone through EntityFinder queries. Each query is
 * taken from the InstanceManager pool and returned right after use. Lanes can be ordered by their
 * CombatOrderIndex, and a lane's neighbours are found by index arithmetic rather than by their
 * position in a list.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems.Utilities
{
	public class PlayableLocationEntityFinder
	{
		[Inject]
		public InstanceManager Instances{ private get; set; }
		
		[Inject]
		public EntityFinder EntityFinder{ private get; set; }
						
		
		
		public virtual List<Entity> FindLaneEntities()
		{
			HasComponentQuery query = HasComponentQuery.GetInstance<Lane> (Instances);
			List<Entity> result = EntityFinder.FindEntities (query);
			Instances.Return (query);
			
			return result;
		}

		public virtual List<Entity> FindLaneEntitiesInCombatOrder()
		{
			List<Entity> laneEntities = FindLaneEntities ();
			// The sort is ascending, so the lane with the lowest CombatOrderIndex comes first.
			laneEntities.Sort (CompareLanesByCombatOrderIndex);

			return laneEntities;
		}

		public virtual Entity FindLeftLane(int combatOrderIndex)
		{
			return FindAdjacentLane(combatOrderIndex, -1);
		}

		public virtual Entity FindRightLane(int combatOrderIndex)
		{
			return FindAdjacentLane(combatOrderIndex, 1);
		}

		private Entity FindAdjacentLane(int combatOrderIndex, int indexOffset)
		{
			List<Entity> laneEntities = FindLaneEntities ();
			return FindAdjacentLane(combatOrderIndex, indexOffset, laneEntities);
		}

		private Entity FindAdjacentLane(int combatOrderIndex, int indexOffset, IEnumerable<Entity> laneEntities)
		{
			// A neighbour is the lane whose CombatOrderIndex equals the given index plus the
			// offset. Left of index 2 is the lane with index 1, while left of index 0 looks for -1
			// and gives null when no lane has that index.
			int adjacentIndex = combatOrderIndex + indexOffset;

			foreach (Entity entity in laneEntities)
			{
				if (entity.GetComponent<Lane> ().CombatOrderIndex == adjacentIndex)
					return entity;
			}

			return null;
		}

		private int CompareLanesByCombatOrderIndex(Entity x, Entity y)
		{
			Lane xLane = x.GetComponent<Lane> ();
			Lane yLane = y.GetComponent<Lane> ();

			return xLane.CombatOrderIndex.CompareTo (yLane.CombatOrderIndex);
		}

		public virtual List<Entity> FindLaneEntitiesWithoutFighterForPlayer(int playerId)
		{
			LaneWithoutFighterForPlayerQuery query = Instances.Acquire<LaneWithoutFighterForPlayerQuery>();
			query.PlayerId = playerId;

			List<Entity> result = EntityFinder.FindEntities (query);
			Instances.Return (query);
			
			return result;
		}
				
		public virtual Entity FindOneTimeEffectZoneEntity()
		{
			HasComponentQuery query = HasComponentQuery.GetInstance<OneTimeEffectZone> (Instances);
			List<Entity> entities = EntityFinder.FindEntities (query);
			Instances.Return (query);
			
			// If several zone entities match, the first one found is returned; if none match, the
			// result is null.
			if (entities.Count == 0)
				return null;
			
			return entities [0];
		}
	}
}
