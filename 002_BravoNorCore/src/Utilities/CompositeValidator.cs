/*
 * Combines child validators under one rule: all must pass (And), at least one must pass (Or), or
 * exactly one must pass (Xor). Children run in list order, and evaluation stops once the outcome
 * is settled. Any child that runs may add to the shared errors list, even when the combined result
 * is true. Returning this validator to the pool also returns every child and then the list itself.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Utilities
{
    public class CompositeValidator : Validator, Poolable
    {
        public enum CompositionType
        {
            And,
            Or,
            Xor

        }

        public PoolableList<Validator> CompositValidators;
        public CompositionType Composition;

        public bool Validate(Play play, PoolableList<ServiceFailure> errors)
        {
            // The seed is true for And, so an empty list passes. It is false for Or and Xor, so an
            // empty list fails those. For Xor it also records whether a passing child has been
            // seen.
            var result = Composition == CompositionType.And;
            
            foreach (var validator in CompositValidators)
            {
                var valid = validator.Validate(play, errors);
                switch (Composition)
                {
                    case CompositionType.And:
                        if (!valid)
                        {
                            return false;
                        }
                        break;
                    case CompositionType.Or:
                        if (valid)
                        {
                            return true;
                        }
                        break;
                    case CompositionType.Xor:
                        // A second passing child ends Xor with false. Example: results false,
                        // true, true make result true at the second child, then return false at
                        // the third.
                        if (result && valid)
                        {
                            return false;
                        }
                        result |= valid;
                        break;
                }
            }
            return result;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            foreach (var validator in (List<Validator>)CompositValidators)
            {
                instanceManager.Return(validator);
            }
            instanceManager.Return(CompositValidators);
        }
    }
}
