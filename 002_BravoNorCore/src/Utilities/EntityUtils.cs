/*
 * Shared lookups on EntityModel entities: owner, component-based type tests, a fighter's lane and
 * position in it, faction comparison, lane type, and per-player fighter counts. Instance methods
 * resolve an id through the model and often delegate to static overloads that take an Entity. Most
 * lookups return -1, false or 0 for a missing entity or component instead of throwing.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    public class EntityUtils
    {
		[Inject] public EntityModel Model { set; private get; }

		public virtual int GetOwnerId(int entityId)
		{
			return GetOwnerId(Model.GetEntityById(entityId));
		}

		public static int GetOwnerId(Entity entity)
		{
			if (entity == null) {
				return -1;
			}

			var owner = entity.GetComponent<Owner>();
			if (owner == null)
			{
				return -1;
			}
			return owner.OwnerId;			
		}

		public virtual bool IsLane(int entityId)
		{
			return IsType<Lane>(entityId, Model);
		}

		public virtual bool IsPlayer(int entityId)
		{
			return IsType<Player>(entityId, Model);
		}

		/// <summary>
		/// Type is decided only by having component T; an id that resolves to no entity gives
		/// false.
		/// </summary>
		public static bool IsType<T>(int entityId, EntityModel model) where T : Component
		{
			return IsType<T>(model.GetEntityById(entityId));
		}

		public static bool IsType<T>(Entity entity) where T : Component
		{
			return entity != null && entity.HasComponent<T>();
		}

		public int GetLaneIdForFighter(int fighterId)
		{
			var fighter = Model.GetEntityById(fighterId);
			if (fighter == null)
			{
				return -1;
			}

			var laneElement = fighter.GetComponent<LaneElement>();
			// A fighter listed in several lanes reports only its first lane id; a missing
			// LaneElement or an empty list gives -1.
			if (laneElement == null || laneElement.LaneIds.Count == 0)
			{
				return -1;
			}

			return fighter.GetComponent<LaneElement>().LaneIds[0];
		}

		public int GetPositionInLane(int fighterId)
		{
			int laneId = GetLaneIdForFighter(fighterId);
			// When the fighter has no lane, the -1 id is looked up as well. A lane entity that is
			// found is assumed to carry a Lane component.
			var laneEntity = Model.GetEntityById(laneId);
			if (laneEntity == null)
			{
				return -1;
			}

			return laneEntity.GetComponent<Lane>().GetOrderInLane(fighterId);
		}

		public virtual bool AreAllies(int entityId1, int entityId2)
		{
            // Faction is Plants versus everything else, so two entities that both lack Plants
            // count as allies, for example a lane and a Zombies card.
            FactionType factionType1 = FactionUtils.GetFactionType(Model, entityId1);
			FactionType factionType2 = FactionUtils.GetFactionType(Model, entityId2);
			return factionType1 == factionType2;
		}

		public virtual LaneType GetLaneType(int entityId)
		{
			var laneEntity = Model.GetEntityById(entityId);
			if (laneEntity == null)
			{
				// A missing entity reports DEVLANE.
				return LaneType.DEVLANE;
			}

            return LaneUtils.GetLaneTypeFromEntity(laneEntity);
		}

		public virtual int GetNumFightersInLaneForPlayer(int laneId, int playerId)
		{
			var laneEntity = Model.GetEntityById(laneId);
			if (laneEntity == null)
			{
				return 0;
			}

			var laneComponent = laneEntity.GetComponent <Lane>();
			if (laneComponent == null)
			{
				return 0;
			}
			return laneComponent.GetNumFightersForPlayer(playerId);
		}

		public virtual bool HasGrantableAbility<T>(int entityId) where T: GrantableAbility
		{
			return HasGrantableAbility<T> (Model.GetEntityById (entityId));
		}

		public static bool HasGrantableAbility<T>(Entity entity) where T: GrantableAbility
		{
			if (entity == null)
			{
				return false;
			}
			T ability = entity.GetComponent<T>();
			// Having the component is not enough; the ability must also report IsActive.
			return ability != null && ability.IsActive();
		}

		public bool IsPlayerThatCanMulligan(int playerId)
		{
			return IsType<Mulligan>(playerId, Model);
		}

		public bool IsPlayerWithTurnTimer(int playerId)
		{
			return IsType<TurnTimer>(playerId, Model);
		}
    }
}
