/*
 * For each SuperblockEventConfig among a node's game events, creates a new entity with a
 * ForcedSuperblock component holding the turn number, the card to draw, and the faction. Events of
 * other kinds are skipped.
 */
using BravoNor.Core.Data;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    public class ForcedSuperblockInitializer
    {
        [Inject] public EntityModel EntityModel {set; private get;}

        public void InitializeForcedSuperblocks(NodeConfig nodeConfig)
        {
            foreach (GameEventConfig gameEventConfig in nodeConfig.GameEvents)
            {
                SuperblockEventConfig superblockEventConfig = gameEventConfig as SuperblockEventConfig;
                if (superblockEventConfig != null)
                {
                    ForcedSuperblock forcedSuperblockData = EntityModel.CreateEntity().GetOrAddComponent <ForcedSuperblock>();
                    forcedSuperblockData.TurnNumber = superblockEventConfig.TurnNumber;
                    forcedSuperblockData.CardToDrawId = superblockEventConfig.CardToDrawId;
                    // The faction is stored as the Plants or Zombies component type, and any value
                    // other than ZOMBIE becomes Plants.
                    forcedSuperblockData.FactionType = FactionUtils.GetFactionClassType (superblockEventConfig.Faction);
                }
            }
        }
    }
}
