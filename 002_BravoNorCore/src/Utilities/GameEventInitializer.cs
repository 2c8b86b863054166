/*
 * Runs the per-node event initializers in a fixed order: starting lane cards, scripted plays,
 * forced superblocks, lane creation events, move-to-top-of-deck events, and board abilities. Each
 * one receives the same node config, and only the lane-card step uses the two player id records.
 */
using BravoNor.Core.Data;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    public class GameEventInitializer
	{
		[Inject] public CardsInLaneInitializer CardsInLaneInitializer {set; private get;}
		[Inject] public ScriptedPlayInitializer ScriptedPlayInitializer {set; private get;}
		[Inject] public CreateLaneInitializer CreateLaneInitializer {set; private get;}
		[Inject] public MoveCardToTopOfDeckInitializer MoveCardToTopOfDeckInitializer {set; private get;}
		[Inject] public ForcedSuperblockInitializer ForcedSuperblockInitializer {set; private get;}
		[Inject] public BoardAbilityInitializer BoardAbilityInitializer {set; private get;}

		public virtual void InitializeEvents(NodeConfig nodeData, PlayerIdData playerIdData, PlayerIdData opponentIdData)
		{
			// CardsInLaneInitializer returns quietly when players or lanes are missing, and the
			// remaining steps still run.
			CardsInLaneInitializer.InitializeCards(nodeData, playerIdData, opponentIdData);
			ScriptedPlayInitializer.InitializeScriptedPlays(nodeData);
			ForcedSuperblockInitializer.InitializeForcedSuperblocks(nodeData);
			CreateLaneInitializer.InitializeEvents (nodeData);
			MoveCardToTopOfDeckInitializer.InitializeEvents (nodeData);
            BoardAbilityInitializer.InitializeBoardAbilities(nodeData);
        }
    }
}
