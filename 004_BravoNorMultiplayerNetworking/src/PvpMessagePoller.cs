/*
 * Sends one poll request for new game messages, unless the game is over. The request carries the
 * game id and the last processed message id. It does not loop by itself; polling repeats when
 * PvpMessagesExecutable calls PollForMessages after handling a response.
 */
using BravoNor.Core.Serialization;
using BravoNor.Engine.Utilities;
using BravoNor.Multiplayer.Config;
using BravoNor.Core.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpMessagePoller
    {

        [Inject]public BravoNor.Multiplayer.Config.MultiplayerUrlFactory MultiplayerConfig{ private get; set; }
        [Inject]public JsonWrapper JsonWrapper { private get; set; }
        [Inject]public PvpGameMessageFactory MessageFactory { private get; set; }
        [Inject]public PvpDataPoster DataPoster{  private get; set; }        
        [Inject] public GameStateUtils GameStateUtils { private get; set; }
        [Inject]public GameStateUpdateHandler StateUpdateHandler { private get; set; }
        [Inject] public PvpMessageIdProvider MessageIdProvider {  private get; set; }

        /// <summary>
        /// Starts as the null handle, so IsFailing can be asked before any poll has been sent.
        /// </summary>
        Cancelable CurrentHandle = NullCancelable.Instance;

        public virtual void PollForMessages()
        {
            if(ShouldSendRequest())
            {
                this.SendRequestForMessages();
            }
        }

        void SendRequestForMessages()
        {
            var url = MultiplayerConfig.GetUrl(MpCompleteUrl.PvPPoll);

            var lastmessageId = MessageIdProvider.GetLastMessageId();
            var dataToPost = MessageFactory.CreateGameMessage();

            // The id is sent as a decimal string, e.g. "0" before any batch has been processed.
            dataToPost.Add(PvPDataKey.LastMessageId, lastmessageId.ToString());
            var body = this.JsonWrapper.Serialize(dataToPost);

            // Replaces the previous handle, so only the latest poll is tracked.
            CurrentHandle = DataPoster.Post(url, body, HandleError);
        }

        void HandleError(BravoNor.Engine.Dtos.ServerErrorResponseDto response)
        {
            // Every poll error is reported as PvpNetworkError, whatever the server record says.
            var error = new GameError(GameErrorCode.PvpNetworkError);
            this.StateUpdateHandler.HandleMessagePollError(error, response);
        }
        
        private bool ShouldSendRequest()
        {
            return !GameStateUtils.IsGameOver();
        }

        /// <summary>
        /// Reflects only the most recent poll's handle.
        /// </summary>
        public bool IsFailing()
        {
            return CurrentHandle.IsRetrying;
        }
    }
}
