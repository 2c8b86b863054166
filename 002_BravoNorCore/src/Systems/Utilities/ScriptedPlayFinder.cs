/*
 * Drives scripted play for the current turn. It finds the OrderedScriptedPlays component for this
 * turn and phase, then walks its ScriptedPlay entities to the first one not yet executed. It
 * filters the player's valid plays down to those whose card Guid matches that scripted play.
 * Finally it picks the play that targets the scripted lane, if there is one.
 * FindValidPlaysForScriptedPlay hands pooled Play objects to the caller and returns the unmatched
 * ones to the pool.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Queries;
using System.Collections.Generic;

namespace BravoNor.Core.Systems.Utilities
{
	public class ScriptedPlayFinder
	{
		[Inject]
		public EntityModel EntityModel { private get; set; }
		[Inject]
		public InstanceManager InstanceManager { private get; set; }
		[Inject]
		public EntityFinder EntityFinder { private get; set; }
		[Inject]
		public TurnCountGetter TurnCountGetter { private get; set; }
		[Inject]
		public GameStateUtils GameStateUtils { private get; set; }
		[Inject]
		public PlayableLocationEntityFinder PlayableLocationEntityFinder { private get; set; }
		
		/// <summary>
		/// Returns the first component whose TurnNumber equals the current turn count and whose
		/// PlayDuringSurprise matches isSurprisePhase. Returns null if none matches.
		/// </summary>
		public virtual OrderedScriptedPlays FindOrderedScriptedPlaysForCurrentTurn(bool isSurprisePhase)
		{
			HasComponentQuery query = HasComponentQuery.GetInstance<OrderedScriptedPlays>(InstanceManager);
			List<Entity> orderedScriptedPlaysEntities = EntityFinder.FindEntities(query);
			// The query is handed back to the pool once FindEntities has run, and only the
			// resulting list is used from here on.
			InstanceManager.Return(query);

			int currentTurnNumber = TurnCountGetter.GetTurnCount();

			foreach(Entity orderedScriptedPlaysEntity in orderedScriptedPlaysEntities)
			{
				OrderedScriptedPlays orderedScriptedPlaysComponent = orderedScriptedPlaysEntity.GetComponent<OrderedScriptedPlays>();
				if(orderedScriptedPlaysComponent.TurnNumber == currentTurnNumber && 
					orderedScriptedPlaysComponent.PlayDuringSurprise == isSurprisePhase)
				{
					return orderedScriptedPlaysComponent;
				}
			}

			return null;
		}

		/// <summary>
		/// Scripted plays are checked in their stored order, so the first unexecuted one is
		/// returned. Null means every play has been executed.
		/// </summary>
		public virtual ScriptedPlay FindNextUnexecutedScriptedPlay(OrderedScriptedPlays orderedScriptedPlays)
		{
			foreach(int scriptedPlayEntityId in orderedScriptedPlays.ScriptedPlayEntities)
			{
				ScriptedPlay scriptedPlayComponent = EntityModel.GetComponentByEntityId<ScriptedPlay>(scriptedPlayEntityId);
				if(!scriptedPlayComponent.Executed)
				{
					return scriptedPlayComponent;
				}
			}
			return null;
		}

		public virtual List<Play> FindValidPlaysForScriptedPlay(ScriptedPlay scriptedPlay, int playerId)
		{
			PoolableList<Play> validPlaysForCard = GameStateUtils.GetValidPlays(playerId);
			List<Play> plays = new List<Play>();

			// The loop walks backwards so that RemoveAt never shifts entries that have not been
			// visited yet. This also means plays collects matches in reverse order.
			for(int i = validPlaysForCard.Count - 1; i >= 0; i--)
			{
				Play play = validPlaysForCard[i];
				if(EntityModel.GetComponentByEntityId<Card>(play.CardId).Guid == scriptedPlay.CardGuid)
				{
					plays.Add(play);
					validPlaysForCard.RemoveAt(i);
				}
			}

			// Only the plays that did not match go back to the pool. The matched ones now belong
			// to the returned list.
			foreach(Play play in validPlaysForCard)
			{
				InstanceManager.Return(play);
			}
			InstanceManager.Return(validPlaysForCard);

			return plays;
		}

		/// <summary>
		/// Prefers a play whose Targets include the lane whose CombatOrderIndex equals LaneIndex.
		/// Otherwise it falls back to the first play in the list, which is the last match from
		/// GetValidPlays because of the reversed collection order.
		/// </summary>
		public virtual Play FindBestPlayForScriptedPlay(ScriptedPlay scriptedPlay, List<Play> validPlays)
		{
			if(validPlays.Count == 0)
			{
				return null;
			}

			List<Entity> laneEntities = PlayableLocationEntityFinder.FindLaneEntities();
			foreach(Play play in validPlays)
			{
				int laneEntityId = GetLaneEntityId(scriptedPlay.LaneIndex, laneEntities);
				if(play.Targets.Contains(laneEntityId))
				{
					return play;
				}
			}

			return validPlays[0];
		}

		/// <summary>
		/// Returns -1 when no lane has the given combat order index.
		/// </summary>
		private int GetLaneEntityId(int combatOrderIndex, IEnumerable<Entity> lanes)
		{
			foreach(Entity laneEntity in lanes)
			{
				if(laneEntity.GetComponent<Lane>().CombatOrderIndex == combatOrderIndex)
				{
					return laneEntity.Id;
				}
			}
			return -1;
		}
	}
}
