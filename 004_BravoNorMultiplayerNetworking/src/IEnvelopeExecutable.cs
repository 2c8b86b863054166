/*
 * An IExecutable that takes a write-only byte payload.
 */
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public interface IEnvelopeExecutable : IExecutable
    {
        byte[] Data { set; }
    }
}
