/*
 * Builds the starting board from a node's configuration. It first creates one entity with a
 * OneTimeEffectZone component, then creates one lane entity for each lane entry that is not
 * DEVLANE, and gives each lane a combat order index.
 */
using BravoNor.Core.Data;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    public class BoardInitializer
	{
		[Inject] public EntityModel EntityModel {set; private get;}

        public virtual void InitializeBoard(NodeConfig nodeConfig)
        {
			CreateOneTimeEffectZone();
			CreateLanes(nodeConfig);
        }

		private void CreateOneTimeEffectZone()
		{
			Entity oneTimeEffectZoneEntity = EntityModel.CreateEntity();
			oneTimeEffectZoneEntity.AddComponent<OneTimeEffectZone> ();
		}

		private void CreateLanes(NodeConfig nodeConfig)
		{
			// The counter advances for every entry, DEVLANE ones included, so each lane keeps its
			// configured position. For example, entries [A, DEVLANE, B] give A index 0 and B index
			// 2.
			int laneIndexInCombatOrder = 0;
			foreach (LaneEntry entry in nodeConfig.BoardConfig.LaneEntries) {
                if (entry.LaneType != LaneType.DEVLANE) {
                    Entity laneEntity = LaneUtils.CreateLane (EntityModel, entry.LaneType);
                    laneEntity.GetComponent <Lane>().CombatOrderIndex = laneIndexInCombatOrder;
                }
                laneIndexInCombatOrder++;
			}
		}
	}
}
