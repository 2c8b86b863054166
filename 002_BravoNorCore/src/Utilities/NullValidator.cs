/*
 * Accepts every play without adding errors. It serves where a Validator is required but no check
 * applies.
 */
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Utilities
{
    public class NullValidator : Validator, Poolable
    {
        public bool Validate(Play play, PoolableList<ServiceFailure> errors)
        {
            return true;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }
    }
}
