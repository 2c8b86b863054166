/*
 * Plain data carriers for game commands, their success or failure replies and PvP messages, with
 * no behavior of their own. PvpEnvelopeMessage holds its payload only as raw bytes, next to two
 * type strings.
 */
namespace BravoNor.Engine.Dtos
{
    public class GameCommandDto
    {
        public Play Play;
    }

    public class CommandFailureResponseDto
    {
        public string CommandType;
        public string Reason;
    }

    public class CommandSuccessResponseDto
    {
        public string CommandType;
    }

    public class JoinGameWithTicketCommandDto
    {
        public string Ticket;
    }

    public class ClientPvpResponseDto
    {
        public string status;
        public string reason;
        public EntityModel EntityModel;
        public PvpConfig PvpConfig;
        public RngSeedData RngSeedData;
    }

    public class PvpEnvelopeMessage
    {
        public string Type;
        public string DataType;
        public byte[] Data;
    }
}
