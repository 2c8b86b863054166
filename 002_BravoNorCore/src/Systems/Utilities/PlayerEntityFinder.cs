/*
 * Finds player entities in the entity model. Queries are taken from the instance pool and returned
 * right after they run. Lookups are by Player component alone, or by Player plus one extra
 * component type such as a faction marker. There is also an opponent lookup by faction and a
 * lookup by string player id. A missing player gives -1 from the id lookups, but GetOpponentId
 * throws instead.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems.Utilities
{
	public class PlayerEntityFinder
	{
		[Inject]
		public InstanceManager Instances { private get; set; }

		[Inject]
		public EntityFinder Finder { private get; set; }

		[Inject]
		public EntityModel EntityModel { private get; set; }

		public virtual List<Entity> FindPlayerEntities()
		{
			var playerQuery = HasComponentQuery.GetInstance<Player>(Instances);
			return RunAndReturnQueryResults(playerQuery);
		}

		public virtual List<Entity> FindPlayerEntitiesOfFaction(FactionType faction)
		{
			// Plant maps to the Plants component and Zombie to Zombies; any other faction value
			// returns every player.
			if (faction == FactionType.Plant)
				return FindPlayerEntitiesWithComponent(typeof(Plants));

			if (faction == FactionType.Zombie)
				return FindPlayerEntitiesWithComponent(typeof(Zombies));

			return FindPlayerEntities();
		}

		public virtual List<Entity> FindPlayerEntitiesWithComponent(Type factionComponentType)
		{
			// The composite query matches only entities that have both the Player component and
			// the given component type.
			var compositeQuery = Instances.Acquire<CompositeAllQuery>();

			var playerQuery = HasComponentQuery.GetInstance<Player>(Instances);
			var factionNameQuery = Instances.Acquire<HasComponentQuery>();
			factionNameQuery.ComponentType = factionComponentType;
			
			compositeQuery.AddQuery(playerQuery);
			compositeQuery.AddQuery(factionNameQuery);

			return RunAndReturnQueryResults(compositeQuery);
		}

		List<Entity> RunAndReturnQueryResults(EntityQuery query)
		{
			var results = Finder.FindEntities(query);
			// The query is returned to the pool before the results are handed back, so callers
			// never hold a pooled query.
			Instances.Return(query);
			return results;
		}

		public virtual int GetOpponentId(FactionType givenPlayerFaction)
		{
			// Any faction other than Plant gets Plant as its opponent; for example, Zombie maps to
			// Plant.
			var opponentFaction = givenPlayerFaction == FactionType.Plant ? FactionType.Zombie : FactionType.Plant;
			var opponentPlayers = FindPlayerEntitiesOfFaction(opponentFaction);

			if (opponentPlayers.Count <= 0)
			{
				throw (new NoPlayerWithFactionException("You got no faction or players"));
			}

			// With several matching players, the first one the finder returns is used.
			return opponentPlayers[0].Id;
		}

		public virtual int FindFirstPlayerOfFaction(Type factionType)
		{
			var players = FindPlayerEntitiesWithComponent(factionType);

			if (players.Count != 0)
			{
				return players[0].Id;
			}
			// -1 marks that no player carries the component.
			return -1;
		}

		public virtual int FindPlayerEntityIdByStringId(string playerId)
		{
			// This scans every entity, not just players, and matches on the PlayerIdData
			// component; entities without one are skipped.
			foreach (var player in EntityModel.GetAllEntities())
			{
				if(IsPlayerWithId(player, playerId))
				{
					return player.Id;
				}
			}

			return -1;
		}

		private bool IsPlayerWithId(Entity entity, string playerId)
		{
			var playerIdComponent = entity.GetComponent<PlayerIdData>();
			return playerIdComponent != null && playerId == playerIdComponent.PlayerId;
		}
	}

	/// <summary>
	/// Thrown by GetOpponentId when no entity of the opposing faction exists.
	/// </summary>
	public class NoPlayerWithFactionException : Exception
	{
		public NoPlayerWithFactionException(string message) :
			base(message)
		{
		}
	}
}
