/*
 * Exception type that carries only a message and adds no fields.
 */
using System;

namespace BravoNor.Engine
{
    public class EntityNotFoundException : Exception
    {
        public EntityNotFoundException(string message) : base(message)
        {
        }
    }
}
