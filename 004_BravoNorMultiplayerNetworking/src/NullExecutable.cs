/*
 * An IExecutable whose Execute does nothing. HttpResponseCommandFactory returns it for unusable
 * responses.
 */
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class NullExecutable : IExecutable
    {
        public void Execute() {}
    }
}
