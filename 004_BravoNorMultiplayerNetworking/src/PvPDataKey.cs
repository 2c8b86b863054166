/*
 * Short wire keys for the JSON bodies sent and received. All are one- or two-letter codes except
 * PlayId, which is spelled out.
 */
namespace BravoNor.Multiplayer.Networking
{
    public class PvPDataKey {
        public const string SelectionData = "sd";
        public const string Type = "ty";
        public const string Play = "p";
        public const string GameId = "gi";
        public const string Messages = "m";
        public const string LastMessageId = "l";
        public const string FactionKey = "f";
        public const string Mode = "q";

        public const string PlayId = "playId";
        
    }
}
