/*
 * Routes work to one thread: other threads enqueue actions, and the thread calling RunUntil drains
 * and runs them in order. Delay callbacks and HTTP results reach their callers through this queue,
 * and they check their TokenCancelable there, at the moment they run. A cancelled delay or request
 * therefore never calls back, even if its action was already queued.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    // The host's main thread (Unity's in the game): actions routed from other threads run, one at a time,
    // on the thread that calls RunUntil.
    public class MainThreadQueue : IActionRouter, IRoutineRunner
    {
        private readonly BlockingCollection<Action> Actions = new BlockingCollection<Action>();

        public void RouteActionToMainThread(Action action)
        {
            Actions.Add(action);
        }

        // Runs queued actions until none is left and done() holds (true), or timeoutMs runs out (false; -1: no limit).
        public bool RunUntil(Func<bool> done, int timeoutMs)
        {
            var clock = Stopwatch.StartNew();
            // done() is consulted only once the queue is empty, so queued actions always run
            // first. An action that throws ends RunUntil with that exception.
            while (Actions.Count > 0 || !done())
            {
                // Example: with timeoutMs 500 and 620 ms elapsed, left is 0. TryTake then no
                // longer waits: it still takes an action already queued, but returns false as soon
                // as the queue is empty.
                int left = timeoutMs < 0 ? -1 : Math.Max(0, timeoutMs - (int)clock.ElapsedMilliseconds);
                if (!Actions.TryTake(out Action action, left))
                {
                    return false;
                }
                action();
            }
            return true;
        }
    }

    public class TokenCancelable : Cancelable
    {
        public readonly CancellationTokenSource Source = new CancellationTokenSource();

        public void Cancel()
        {
            Source.Cancel();
        }

        public bool IsRetrying
        {
            // A TokenCancelable never reports a retry.
            get { return false; }
        }
    }

    public class MainThreadDelayHandler : CancelableDelayHandler
    {
        [Inject] public IActionRouter Router { private get; set; }

        public Cancelable Delay(float seconds, Action onCompletion)
        {
            var delay = new TokenCancelable();
            // OnlyOnRanToCompletion means a delay cancelled before it ends schedules nothing. One
            // cancelled after it ends is stopped by the check on the main thread.
            Task.Delay(TimeSpan.FromSeconds(seconds), delay.Source.Token).ContinueWith(t => Router.RouteActionToMainThread(() =>
            {
                if (!delay.Source.IsCancellationRequested)
                {
                    onCompletion();
                }
            }), TaskContinuationOptions.OnlyOnRanToCompletion);
            return delay;
        }
    }

    public class ChannelServerRequestErrorLogger : ServerRequestErrorLogger
    {
        [Inject] public ChannelLogger Logger { private get; set; }

        public void LogError(ServerErrorResponseDto error)
        {
            // Message layout: url -> status: detail debug.
            Logger.LogError("NET", error.RequestedUrl + " -> " + error.StatusCode + ": " + error.ErrorDetail + " " + error.ErrorDebug);
        }
    }
}
