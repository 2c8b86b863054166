using System;

namespace BravoNor.Engine.Utilities
{
    public interface IExecutable
    {
        void Execute();
    }

    // Runs an action on the host's main thread (Unity's in the shipped game).
    public interface IActionRouter
    {
        void RouteActionToMainThread(Action action);
    }

    public interface IRoutineRunner
    {
    }
}
