/*
 * Scans a node's game events and, for each CreateLaneConfig, adds an entity with a CreateLane
 * component that copies the config's lane index, turn number, lane type and asset id. No lane
 * entity is built here; only that component data is stored.
 */
using BravoNor.Core.Data;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    public class CreateLaneInitializer
    {
        [Inject] public EntityModel Model {set; private get;}
        
        public virtual void InitializeEvents(NodeConfig nodeData)
        {
            foreach (GameEventConfig gameEventConfig in nodeData.GameEvents)
            {
                ProcessGameEventConfig(gameEventConfig);
            }
        }

        private void ProcessGameEventConfig(GameEventConfig gameEventConfig)
        {
            // Configs of other kinds fail the cast and are skipped, which lets one event list
            // carry every kind handled by the sibling initializers.
            var createLaneConfig = gameEventConfig as CreateLaneConfig;
            if (createLaneConfig != null)
            {
                AddCreateLaneEntity(createLaneConfig);
            }
        }

        private void AddCreateLaneEntity(CreateLaneConfig createLaneConfig)
        {
            Entity entity = Model.CreateEntity();
            var createLane = entity.AddComponent<CreateLane>();

            createLane.LaneIndex = createLaneConfig.LaneIndex;
            createLane.TurnNumber = createLaneConfig.TurnNumber;
            createLane.LaneType = createLaneConfig.LaneType;
            createLane.AssetId = createLaneConfig.AssetId;
        }
    }
}
