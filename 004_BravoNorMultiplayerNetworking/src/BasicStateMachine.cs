/*
 * Keeps named states, each paired with an action that runs when the machine enters it, and tracks
 * which name is current. TransitionTo first switches the current name, then looks the entry up; if
 * the name is missing it puts the previous name back and rethrows, so a failed transition leaves
 * the machine unchanged. The entry action runs only after a successful lookup, so it already sees
 * the new state.
 */
using System;
using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    public class BasicStateMachine<T>
    {
        /// <summary>
        /// Calling Set again with a name that is already registered replaces both its value and its
        /// action.
        /// </summary>
        readonly Dictionary<string, StateAndTransitionAction<T>> States = new Dictionary<string, StateAndTransitionAction<T>>();

        /// <summary>
        /// This is null until the first transition and after Clear, so GetCurrentState throws
        /// MissingStateException in those cases.
        /// </summary>
        string CurrentState;

        public virtual void TransitionTo(string state)
        {
            var previousState = CurrentState;
            CurrentState = state;
            StateAndTransitionAction<T> stateAndAction;
            try
            {
                stateAndAction = GetCurrentStateAndAction();
            }
            catch (MissingStateException)
            {
                CurrentState = previousState;
                throw;
            }
            // An exception thrown by the action is not caught, and the machine stays in the new
            // state.
            stateAndAction.TransitionAction();
        }

        StateAndTransitionAction<T> GetCurrentStateAndAction()
        {
            try
            {
                return States[CurrentState];
            }
            catch (Exception e)
            {
                // This wraps every lookup failure, including a null key and an unknown key, so
                // callers only need to catch MissingStateException.
                throw new MissingStateException("cannot transition to invalid or missing state: " + e.Message);
            }
        }

        public virtual void Set(string stateName, T state)
        {
            // The action passed here does nothing, so a plain state can be registered without a
            // callback.
            Set(stateName, state, () => { });
        }

        public virtual T GetCurrentState()
        {
            return GetCurrentStateAndAction().State;
        }

        public virtual void Clear()
        {
            CurrentState = null;
            States.Clear();
        }

        public virtual void Set(string stateName, T state, Action transitionAction)
        {
            States[stateName] = new StateAndTransitionAction<T> { State = state, TransitionAction = transitionAction, };
        }
    }
}
