/*
 * Creates lane entities and maps between LaneType values and the terrain marker components a lane
 * carries. A lane is an entity with a Lane component. Its combat order index or terrain is then
 * set on that entity, and GetLaneTypeFromEntity reads the terrain back from whichever marker is
 * present.
 */
using System;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Extensions;

namespace BravoNor.Core.Utilities
{
    public static class LaneUtils
    {
        public static Entity CreateLane(EntityModel model)
        {
            var lane = model.CreateEntity();
            lane.AddComponent<Lane>();
        return lane;
        }

        public static Entity CreateLane(EntityModel model, int combatOrderIndex)
        {
            var lane = CreateLane(model);
            lane.GetComponent<Lane>().CombatOrderIndex = combatOrderIndex;
            return lane;
        }

        public static void SetTerrainType(Entity laneEntity, Type terrainType)
        {
            // Terrain is stored as a component of the given runtime type, not as a field on Lane.
            laneEntity.AddComponent(terrainType);
        }

        public static Entity CreateLane(EntityModel model, LaneType laneType)
        {
            var terrainType = GetTerrainTypeFromLaneType(laneType);

            var laneEntity = CreateLane(model);
            SetTerrainType(laneEntity, terrainType);

            return laneEntity;
        }

        /// <summary>
        /// Markers are checked in the order grass, water, highground, so the first match wins. A
        /// lane with none of them gives LaneType.None.
        /// </summary>
        public static LaneType GetLaneTypeFromEntity(Entity entity)
        {
            if (entity.HasComponent<GrassTerrain>())
            {
                return LaneType.Grass;
            }
            else if (entity.HasComponent<WaterTerrain>())
            {
                return LaneType.Water;
            }
            else if (entity.HasComponent<HighgroundTerrain>())
            {
                return LaneType.Highground;
            }
            return LaneType.None;
        }

        public static Type GetTerrainTypeFromLaneType(LaneType laneType)
        {
            // The result stays null for LaneType.None and for any value not listed below.
            Type type = null;
            switch (laneType)
            {
                case LaneType.Grass:
                    type = typeof (GrassTerrain);
                    break;
                case LaneType.Water:
                    type = typeof(WaterTerrain);
                    break;
                case LaneType.Highground:
                    type = typeof(HighgroundTerrain);
                    break;
            }
            return type;
        }

        /// <summary>
        /// Returns -1 for an entity without a Lane component, keeping non-lanes apart from real
        /// indexes.
        /// </summary>
        public static int GetCombatOrderIndex(Entity lane)
        {
            var laneComponent = lane.GetComponent<Lane>();
            if (laneComponent == null)
            {
                return -1;
            }
            return laneComponent.CombatOrderIndex;
        }
    }
}
