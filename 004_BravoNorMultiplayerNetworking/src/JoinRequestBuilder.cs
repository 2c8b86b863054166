/*
 * Builds the binary join-game request for a matchmaking ticket. The ticket command is serialized
 * first, and those bytes become the Data of a "Command" envelope tagged "JoinGame". The whole
 * envelope is then serialized again. The receiver therefore has to decode the envelope and then
 * decode its Data according to DataType.
 */
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class JoinRequestBuilder
    {
        private readonly ISerializationPlatform SerializationPlatform;

        public JoinRequestBuilder(ISerializationPlatform serializationPlatform)
        {
            SerializationPlatform = serializationPlatform;
        }

        public byte[] BuildJoinGameRequest(string ticket)
        {
            var joinGameCommand = new JoinGameWithTicketCommandDto { Ticket = ticket, };
            var joinGameEnvelopeMessage = new PvpEnvelopeMessage
            {
                Type = "Command",
                DataType = "JoinGame",
                Data = SerializationPlatform.Serialize(joinGameCommand),
            };
            return SerializationPlatform.Serialize(joinGameEnvelopeMessage);
        }
    }
}
