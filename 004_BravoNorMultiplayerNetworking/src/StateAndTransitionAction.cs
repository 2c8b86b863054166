/*
 * Pairs a state value with a transition action.
 */
using System;

namespace BravoNor.Multiplayer.Networking
{
    internal struct StateAndTransitionAction<T>
    {
        public T State;
        public Action TransitionAction;
    }
}
