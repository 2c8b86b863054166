/*
 * Thrown when no service is mapped to a play type; the message includes that type.
 */
using System;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Utilities
{
    public class MissingServiceException : Exception
    {
        public MissingServiceException(PlayType type) 
            : base("No Service found for play type: " + type)
        {
        }
    }
}
