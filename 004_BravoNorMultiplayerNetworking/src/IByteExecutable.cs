/*
 * Declares a command that runs against a byte array.
 */
namespace BravoNor.Multiplayer.Networking
{
    public interface IByteExecutable
    {
        void Execute(byte[] bytes);
    }
}
