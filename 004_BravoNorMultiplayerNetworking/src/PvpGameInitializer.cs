/*
 * Asks the server to start the matched game by posting the game message, which holds only the
 * matchmaking ticket, to the init URL. Errors are turned into a GameError and passed, together
 * with the server record, to GameStateUpdateHandler.
 */
using System.Collections.Generic;
using BravoNor.Core;
using BravoNor.Core.Serialization;
using BravoNor.Core.Utilities;
using BravoNor.Multiplayer.Config;
using BravoNor.Engine.Dtos;


namespace BravoNor.Multiplayer.Networking
{
    public class PvpGameInitializer {

        [Inject] public PvpDataPoster  PvpDataPoster{ private get; set; }
        [Inject] public PvpGameMessageFactory MessageFactory{  private get; set; }
        [Inject] public MultiplayerUrlFactory MultiplayerConfig{ private get; set; }
        [Inject] public JsonWrapper JsonWrapper{private get; set; }
        [Inject] public GameStateUpdateHandler GameStateUpdateHandler {private get; set; }
        
        public virtual void  InitializeGame(){
		string url = MultiplayerConfig.GetUrl(MpCompleteUrl.InitGame);
		
		string postData = GetPostData();
		
		this.PvpDataPoster.Post(url, postData, HandleError);
	}

        private void HandleError(ServerErrorResponseDto serverErrorResponse)
        {
            var error = GetError(serverErrorResponse);
            
            GameStateUpdateHandler.HandleGameInitializationError(error, serverErrorResponse);
        }

        private GameError GetError(ServerErrorResponseDto serverErrorResponse)
        {
            // Any real server error code gives PvpCrapped; a record whose code is
            // error_response_not_an_error gives UnknownPvpError instead.
            var hasError = (serverErrorResponse.ErrorCode != ServerErrorResponseDto.ErrorCodes.error_response_not_an_error);
            return (hasError) ? new GameError(GameErrorCode.PvpCrapped) : new GameError(GameErrorCode.UnknownPvpError);
        }

        /// <summary>
        /// The body is just the game-id map, with no extra keys.
        /// </summary>
        string GetPostData(){
            Dictionary<string, string> data = MessageFactory.CreateGameMessage();
            return this.JsonWrapper.Serialize(data);
        }
	}
}
