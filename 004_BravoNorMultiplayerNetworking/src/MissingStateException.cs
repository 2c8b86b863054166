/*
 * The exception BasicStateMachine throws when a transition or lookup names a state that is not
 * registered.
 */
using System;

namespace BravoNor.Multiplayer.Networking
{
    public class MissingStateException : Exception
    {
        public MissingStateException(string message) : base(message) {}
    }
}
