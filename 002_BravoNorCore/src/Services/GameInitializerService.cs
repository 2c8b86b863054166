/*
 * Abstract entry point for setting up a game from two player selections and a node id. Callers
 * assign OnSuccess and OnFailure before calling InitializeGame, and implementations report the
 * result through them.
 */
using BravoNor.Core.Data;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Services
{
    public abstract class GameInitializerService
    {
        public delegate void SuccessDelegate(GameInitializationData result);

        public delegate void FailureDelegate();

        public SuccessDelegate OnSuccess;
        public FailureDelegate OnFailure;

        public abstract void InitializeGame(PlayerSelectionData localPlayer, PlayerSelectionData opponent, string nodeId);
    }
}
