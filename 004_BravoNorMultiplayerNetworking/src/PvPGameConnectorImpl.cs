/*
 * Sends a typed binary message to the play endpoint. The bytes are base64-encoded into a game
 * message that already carries the matchmaking ticket, tagged with the type and a fresh play id,
 * serialized to JSON, and handed to the queued play poster.
 */
using System;
using BravoNor.Core.Serialization;
using strange.extensions.injector.api;
using BravoNor.Engine;
using BravoNor.Multiplayer.Config;

namespace BravoNor.Multiplayer.Networking
{
    public class PvPGameConnectorImpl : PvPGameConnector {

        [Inject]public BravoNor.Multiplayer.Config.MultiplayerUrlFactory MultiplayerConfig{ private get; set;}
        
        [Inject] public PvpPlayPoster Poster { private get; set; }

        [Inject] public JsonWrapper JsonWrapper { private get; set; }

        [Inject] public PvpGameMessageFactory MessageFactory { private get; set; }
        [Inject] public PlayIdProvider IdProvider { private get; set; }
        [Inject] public ChannelLogger Logger { private get; set; }

        public  void Send(string type, byte[] bytes){

            String url = MultiplayerConfig.GetUrl(MpCompleteUrl.PvPPlay);

            var body = this.CreateSerializedMessage(type, bytes);

            this.Poster.Post(url, body);
        }

        /// <summary>
        /// Starts from the factory's map, so the game id entry is always included alongside the
        /// three keys added here.
        /// </summary>
        private string CreateSerializedMessage(string type, byte[] bytes)
        {
            var dataToPost = MessageFactory.CreateGameMessage();
            dataToPost[PvPDataKey.Type] = type;
            // Each call draws a new id from the provider, even when the post then waits in the
            // poster's queue.
            dataToPost[PvPDataKey.PlayId] = IdProvider.NextPlayId().ToString();
            dataToPost[PvPDataKey.Play] = Convert.ToBase64String(bytes);

            return JsonWrapper.Serialize(dataToPost);
        }
	}
}
