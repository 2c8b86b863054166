/*
 * Keeps collected ServiceFailure values in one list that lives as long as the model; Reset empties
 * that list in place rather than replacing it.
 */
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Utilities
{
    public class FailReasonModel
    {
        public readonly PoolableList<ServiceFailure> FailureReasons = new PoolableList<ServiceFailure>();

        public void Reset()
        {
            FailureReasons.Clear();
        }
    }
}
