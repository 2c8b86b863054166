/*
 * Exception thrown by GameModel when a faction is requested for player id -1.
 */
using System;

namespace BravoNor.Core.Utilities
{
    public class InvalidPlayerIdException : Exception
    {
        public InvalidPlayerIdException(string message) : base(message)
        {
        }
    }
}
