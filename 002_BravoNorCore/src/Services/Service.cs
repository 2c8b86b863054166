using System;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core
{
    // Carries out one kind of play and reports the outcome through its callbacks.
    public interface Service
    {
        Action OnSuccess { get; set; }
        Action<ServiceFailure> OnFailure { get; set; }
        void Process(Play play);
    }
}
