/*
 * Gives a service one-shot success and failure callbacks. Whichever event fires first removes both
 * handlers before invoking its delegate, so each Subscribe yields at most one callback.
 */
using BravoNor.Engine;

namespace BravoNor.Core.Utilities
{
    public class ServiceSubscription
    {
        private Service Service;
        private System.Action SuccessDelegate;
        private System.Action<ServiceFailure> FailureDelegate;

        /// <summary>
        /// Holds one service at a time; a second Subscribe overwrites the stored service and
        /// delegates without unsubscribing the first.
        /// </summary>
        public virtual void Subscribe(Service service, System.Action successDelegate, System.Action<ServiceFailure> failureDelegate)
        {
                Service = service;
                SuccessDelegate = successDelegate;
                FailureDelegate = failureDelegate;

                Service.OnSuccess += HandleServiceSuccess;
                Service.OnFailure += HandleServiceFailure;
        }

        public void Unsubscribe()
        {
                Service.OnFailure -= HandleServiceFailure;
                Service.OnSuccess -= HandleServiceSuccess;
        }

        private void HandleServiceSuccess()
        {
                // Unsubscribing before the delegate runs lets that delegate subscribe again
                // without having its new handlers removed.
                Unsubscribe();
                SuccessDelegate();
        }

        private void HandleServiceFailure(ServiceFailure failure)
        {
                Unsubscribe();
                FailureDelegate(failure);
        }
    }
}
