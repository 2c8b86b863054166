/*
 * Reports the first failure recorded in the shared FailReasonModel, or ServiceFailure.NONE when
 * the list is empty; later reasons are never reported.
 */
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Utilities
{
    public class FailReasonFinder : FindFailure
    {
        [Inject] public FailReasonModel FailModel {set; private get;}

        public ServiceFailure FindFailure()
        {
            PoolableList<ServiceFailure> failReason = FailModel.FailureReasons;
            if (failReason.Count <= 0)
            {
                return ServiceFailure.NONE;
            }
            return failReason[0];
        }
    }
}
