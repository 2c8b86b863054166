/*
 * Processes a polled batch of server messages and then polls again, unless the game is over. The
 * batch's last message id is stored before the messages run. Each message is a JSON string that is
 * decoded into a dictionary, checked against PlayIdTracker for repeats, and turned into a command
 * by HttpResponseCommandFactory. A missing or malformed message list reports a failure and ends
 * the polling loop, since no new poll is sent.
 */
using System;
using BravoNor.Engine;
using System.Collections.Generic;
using BravoNor.Engine.Dtos;
using BravoNor.Core.Serialization;
using BravoNor.Engine.Utilities;
using BravoNor.Core.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpMessagesExecutable : JsonExecutable, IExecutable
    {
        [Inject] public PvpMessagePoller Poller { private get; set; }
        [Inject] public HttpResponseCommandFactory CommandFactory { private get; set; }
        [Inject] public JsonWrapper JsonWrapper { private get; set; }
        [Inject] public GameStateUpdateHandler GameStateUpdateHandler { private get; set; }
        [Inject] public GameStateUtils GameStateUtils { private get; set; }
        [Inject] public PvpMessageIdProvider MessageIdProvider { private get; set; }
        [Inject] public PlayIdTracker PlayTracker { private get; set; }
        [Inject] public ChannelLogger Logger { private get; set; }
        [Inject] public GameModel GameModel { private get; set; }
        public Dictionary<string, object> Data { get; set; }

        public void Execute()
        {
            if (this.ShouldProcessResponse())
            {
                this.ProcessResponse();
            }
        }

        private bool ShouldProcessResponse()
        {
            return !this.GameStateUtils.IsGameOver();
        }

        void ProcessResponse()
        {
            // GetMessages returns null both when the key is absent and when the value is not an
            // IList<object>; either case stops here without polling again.
            var messages = this.GetMessages();

            if (messages == null)
            {
                this.GameStateUpdateHandler.HandleFailure(ServiceFailure.MessagesAreMissing);
                return;
            }

            // Recorded before processing, so the stored id advances even if a message below
            // throws.
            SetLastMessageProcessed(messages);

            ProcessAllMessages(messages);

            // Polls again even after an empty batch, which keeps the loop going.
            this.Poller.PollForMessages();
        }

        void SetLastMessageProcessed(ICollection<object> messages)
        {
            // An empty batch leaves the stored id unchanged; the response's "l" value is read only
            // when at least one message arrived.
            if (messages.Count < 1)
            {
                return;
            }

            // Throws if the response has messages but no "l" entry, or a value that Convert cannot
            // turn into a long.
            var lastMessageId = Convert.ToInt64(this.Data[PvPDataKey.LastMessageId]);
            this.MessageIdProvider.SetLastMessageId(lastMessageId);
        }

        IList<object> GetMessages()
        {
            if (this.Data.ContainsKey(PvPDataKey.Messages))
            {
                return this.Data[PvPDataKey.Messages] as IList<object>;
            }
            return null;
        }

        void ProcessAllMessages(IEnumerable<object> messages)
        {
            foreach (object message in messages)
            {
                // Checked for each message, so once a message ends the game the rest of the batch
                // is skipped, though the loop still runs to its end.
                if (GameState.GameOver != GameModel.GameState)
                {
                    // Each entry must be a string; any other type throws InvalidCastException.
                    ProcessMessage((string)message);
                }
            }
        }

        void ProcessMessage(string message)
        {
            var deserializedMessage = JsonWrapper.Deserialize(message) as Dictionary<string, object>;
            var playId = this.GetPlayId(deserializedMessage);
            // A repeated play is reported and not executed again.
            if (PlayTracker.HasReceivedPlay(playId))
            {
                this.GameStateUpdateHandler.HandleDuplicatePlayReceived();
                return;
            }
            // Plays without a valid id are executed but never tracked, so repeats of them are not
            // detected.
            if (playId != PlayIdTracker.INVALID_ID)
            {
                this.TrackPlay(playId);
            }
            this.ExecuteOnMessage(deserializedMessage);
        }

        private int GetPlayId(Dictionary<string, object> deserializedMessage)
        {
            var playId = this.PlayTracker.GetPlayIdFromData(deserializedMessage);
            this.Logger.LogDebug("PVP", "Received Play with Id: " + playId);
            return playId;
        }

        private void TrackPlay(int playId)
        {
            this.Logger.LogDebug("PVP", "Processing Play with Id: " + playId);
            this.PlayTracker.TrackLastPlay(playId);
        }

        void ExecuteOnMessage(Dictionary<string, object> deserializedMessage)
        {
            this.CommandFactory.Create(deserializedMessage).Execute();
        }
    }
}
