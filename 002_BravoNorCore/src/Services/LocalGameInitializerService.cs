/*
 * Sets up a local game from a node definition. It fetches the node, initializes the local player
 * with the node's PlayerConfig and the opponent with its OpponentConfig, then the board and the
 * game events. Finally it reports the two players' id data through OnSuccess or OnFailure.
 */
using BravoNor.Core.Data;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Services
{
    public class LocalGameInitializerService : GameInitializerService
    {
        [Inject]
        public BoardInitializer BoardInitializer { private get; set; }

        [Inject]
        public GameEventInitializer GameEventInitializer { private get; set; }

        [Inject]
        public NodeDataService NodeDataService { private get; set; }

        [Inject]
        public IPlayerInitializer PlayerInitter { private get; set; }

        public override void InitializeGame(
            PlayerSelectionData localPlayer,
            PlayerSelectionData opponent,
            string nodeId
        )
        {
            var node = NodeDataService.GetNode(nodeId);
            if (node == null)
            {
                // An unknown node id stops before any player, board or event setup.
                SendFailureNotification();
                return;
            }

            var playerIdData = PlayerInitter.InitializePlayer(localPlayer, node.PlayerConfig);
            var opponentIdData = PlayerInitter.InitializePlayer(opponent, node.OpponentConfig);
            BoardInitializer.InitializeBoard(node);
            GameEventInitializer.InitializeEvents(node, playerIdData, opponentIdData);

            // The player id data is checked for null only after board and event initialization, so
            // a failure report can follow a partly set up game.
            SendResultNotification(opponentIdData, playerIdData);
        }

        private void SendResultNotification(PlayerIdData opponentIdData, PlayerIdData playerIdData)
        {
            // A null result from either player initializer counts as failure; both must be present
            // for success.
            if (opponentIdData == null || playerIdData == null)
            {
                SendFailureNotification();
                return;
            }

            SendSuccessNotification(opponentIdData, playerIdData);
        }

        private void SendSuccessNotification(PlayerIdData opponentIdData, PlayerIdData playerIdData)
        {
            var result = new GameInitializationData();
            // The opponent is added before the local player, so consumers see that order in
            // PlayerIds.
            result.PlayerIds.Add(opponentIdData);
            result.PlayerIds.Add(playerIdData);
            // Both callbacks are optional; if none is assigned, the outcome is dropped.
            if (OnSuccess != null)
            {
                OnSuccess(result);
            }
        }

        private void SendFailureNotification()
        {
            if (OnFailure != null)
            {
                OnFailure();
            }
        }
    }
}
