/*
 * Orders entities by board position. Entities without a LaneElement come before those in lanes.
 * Lane entities are ordered by the CombatOrderIndex of the first lane they list. Within the same
 * lane, if the owners differ, a player with the Zombies component goes first, and if they share an
 * owner, the lane's order index decides.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using System.Collections.Generic;

namespace BravoNor.Core.Systems.Utilities
{
    public class LocationSorter : Comparer<Entity>
    {
        [Inject] public EntityModel Model { private get; set; }

        public override int Compare(Entity entity1, Entity entity2)
        {
            LaneElement laneElement1 = entity1.GetComponent<LaneElement>();
            LaneElement laneElement2 = entity2.GetComponent<LaneElement>();

            if (laneElement1 == null)
            {
                return (laneElement2 == null) ? 0 : -1;
            }

            if (laneElement2 == null)
            {
                return 1;
            }

            return CompareByLane(entity1, entity2, laneElement1, laneElement2);
        }

        private int CompareByLane(Entity entity1, Entity entity2, LaneElement laneElement1, LaneElement laneElement2)
        {
            // Only LaneIds[0] is used, so an entity listed in several lanes is placed by its first
            // lane.
            Entity lane1 = Model.GetEntityById(laneElement1.LaneIds[0]);
            Entity lane2 = Model.GetEntityById(laneElement2.LaneIds[0]);
            var laneComponent1 = lane1.GetComponent<Lane>();
            var laneComponent2 = lane2.GetComponent<Lane>();

            int laneComparison = laneComponent1.CombatOrderIndex.CompareTo(laneComponent2.CombatOrderIndex);
            // For example, combat indices 0 and 2 put the first entity earlier without looking
            // inside the lanes. Equal indices fall through to a comparison within the lane of
            // entity1.
            return laneComparison != 0 ? laneComparison : CompareEntitiesInSameLane(lane1, entity1.Id, entity2.Id);
        }

        private int CompareEntitiesInSameLane(Entity laneEntity, int entityId1, int entityId2)
        {
            Lane lane = laneEntity.GetComponent<Lane>();
            int player1Id = lane.GetPlayerForFighter(entityId1);
            int player2Id = lane.GetPlayerForFighter(entityId2);
            int playerComparison = player1Id == player2Id 
                ? CompareByOrderInLane(entityId1, entityId2, lane)
                : ComparePlayersByFaction(player1Id, player2Id);
            return playerComparison;
        }

        private int ComparePlayersByFaction(int player1Id, int player2Id)
        {
            Entity player1 = Model.GetEntityById(player1Id);
            Entity player2 = Model.GetEntityById(player2Id);

            bool player1IsZombies = player1.HasComponent<Zombies>();
            bool player2IsZombies = player2.HasComponent<Zombies>();

            // Returns -1 only when player1 has Zombies and player2 does not; every other pairing
            // returns 1.
            return (player1IsZombies && !player2IsZombies) ? -1 : 1;
        }

        /// <summary>
        /// A lower order in lane sorts first; for example, orders 1 and 4 give a negative result.
        /// </summary>
        private static int CompareByOrderInLane(int entityId1, int entityId2, Lane lane)
        {
            int entityOrder1 = lane.GetOrderInLane(entityId1);
            int entityOrder2 = lane.GetOrderInLane(entityId2);
            return entityOrder1.CompareTo(entityOrder2);
        }
    }
}
