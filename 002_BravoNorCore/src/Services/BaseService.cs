/*
 * Gives services optional success and failure callbacks. Subclasses implement Process and report
 * its outcome through the two dispatch methods, which do nothing when no callback is set.
 */
using System;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Services
{
    public abstract class BaseService : Service
    {
        public Action OnSuccess { get; set; }
        public Action<ServiceFailure> OnFailure { get; set; }

        public abstract void Process(Play play);

        protected void DispatchSuccessDelegate()
        {
            if (OnSuccess != null)
            {
                OnSuccess();
            }
        }

        protected void DispatchFailureDelegate(ServiceFailure failure)
        {
            if (OnFailure != null)
            {
                OnFailure(failure);
            }
        }
    }
}
