/*
 * Sends GET or POST web requests, retries failures, and reports the outcome to each request's
 * response handler. Each in-flight request is tracked in a dictionary keyed by the request object,
 * together with its remaining retry count and a WrappedCancelable. That WrappedCancelable is the
 * one handle returned to the caller. As a request moves between HTTP attempts and retry delays,
 * the handle's inner Cancelable is swapped, so Cancel always stops whatever is currently pending.
 * Success, a final failure or a cancel removes the request from tracking.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class JsonWebRequestProcessor : WebRequestProcessor
    {
        /// <summary>
        /// A request has a key here only while it is in flight. Whether a failure gets retried
        /// depends on this membership.
        /// </summary>
        readonly Dictionary<WebRequest, OutstandingWebRequestState> OutstandingWebRequests = new Dictionary<WebRequest, OutstandingWebRequestState>();

        [Inject]
        public HttpFactory HttpFactory { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        [Inject]
        public HttpResponseDelegateFactory ResponseDelegateFactory { private get; set; }

        [Inject]
        public CancelableDelayHandler CancelableDelayHandler { private get; set; }

        /// <summary>
        /// Per-request state shared by all attempts of the same request.
        /// </summary>
        protected class OutstandingWebRequestState
        {
            public WrappedCancelable CurrentCancelableHttpRequest;
            public int RemainingRetryCount;
        }

        protected class WrappedCancelable : Cancelable
        {
            /// <summary>
            /// This is either the current HTTP call or the pending retry timer, depending on where
            /// the request is in its retry cycle.
            /// </summary>
            public Cancelable Cancelable;
            public JsonWebRequestProcessor RequestProcessor;
            public WebRequest Request;

            /// <summary>
            /// Set to true while a retry is pending or running, and reset to false when
            /// RemoveRequest drops the request.
            /// </summary>
            public bool IsRetrying { get; set; }

            /// <summary>
            /// Removing the request after cancelling means that a failure arriving later is
            /// reported directly and not retried.
            /// </summary>
            public void Cancel()
            {
                Cancelable.Cancel();
                RequestProcessor.RemoveRequest(Request);
            }
        }

        public Cancelable Process(WebRequest request)
        {
            // The same request object cannot be started again until its earlier run has succeeded,
            // failed for the last time, or been cancelled.
            if (OutstandingWebRequests.ContainsKey(request))
            {
                throw new Exception("Attempting to Process an in-flight WebRequest");
            }

            var wrappedCancelable = new WrappedCancelable
            {
                RequestProcessor = this,
                Request = request,
            };

            var outstandingWebRequestState = new OutstandingWebRequestState
            {
                CurrentCancelableHttpRequest = wrappedCancelable,
                RemainingRetryCount = request.RetryCount,
            };

            // The state is registered before the HTTP call starts, so a callback that arrives
            // during that call already finds the request tracked.
            OutstandingWebRequests[request] = outstandingWebRequestState;

            wrappedCancelable.Cancelable = DoPostOrGetRequest(request);

            return wrappedCancelable;
        }

        Cancelable DoPostOrGetRequest(WebRequest request)
        {
            var headers = BuildHeadersFromRequest(request);

            // DontUseUnity chooses which kind of HTTP client sends the request.
            var http = request.DontUseUnity ? HttpFactory.CreateWithoutUsingUnity() : HttpFactory.CreateUsingOnlyUnity();

            if (!request.IsPost)
            {
                // Any request that is not a POST is sent as a GET, and its RequestBody is ignored.
                return DoGet(http, request.Url, headers,
                              response => HandleRequestSuccess(request, response),
                              response => HandleRequestFailure(request, response));
            }
            return DoPost(http, request.Url, request.RequestBody, headers,
                           response => HandleRequestSuccess(request, response),
                           response => HandleRequestFailure(request, response));
        }

        /// <summary>
        /// Starts a new attempt with the same tracked state. The caller's existing handle is
        /// reused, so it can still cancel the new attempt.
        /// </summary>
        protected void ReprocessRequest(WebRequest request)
        {
            if (!IsAnOutstanding(request))
            {
                throw new Exception("Attempting to re-process a WebRequest that is not in-flight");
            }

            var cancelable = DoPostOrGetRequest(request);
            var state = OutstandingWebRequests[request];
            state.CurrentCancelableHttpRequest.IsRetrying = true;
            state.CurrentCancelableHttpRequest.Cancelable = cancelable;
        }

        Dictionary<string, string> BuildHeadersFromRequest(WebRequest request)
        {
            // Headers are rebuilt from the request's providers on every attempt, including
            // retries.
            var headers = new Dictionary<string, string>();
            if (request.HeaderProviders != null)
            {
                foreach (var headersHandler in request.HeaderProviders)
                {
                    headersHandler.AddHeaders(headers);
                }
            }
            return headers;
        }

        void HandleRequestSuccess(WebRequest request, string successBody)
        {
            // Tracking is removed before the handler runs, so the handler can call Process with
            // the same request again without hitting the in-flight check.
            RemoveRequest(request);
            request.ResponseHandler.HandleSuccessResponse(successBody);
        }

        /// <summary>
        /// This is public so that WrappedCancelable.Cancel can call it. Calling it for a request
        /// that is not tracked does nothing.
        /// </summary>
        public void RemoveRequest(WebRequest request)
        {
            if (IsAnOutstanding(request))
            {
                OutstandingWebRequests[request].CurrentCancelableHttpRequest.IsRetrying = false;
                OutstandingWebRequests.Remove(request);
            }
        }

        void HandleRequestFailure(WebRequest request, ServerErrorResponseDto errorDto)
        {
            if (IsAnOutstanding(request))
            {
                DecideToRetryOrNot(request, errorDto);
            }
            else
            {
                // A failure for a request that is no longer tracked, for example after Cancel,
                // goes straight to the error handler without a retry.
                request.ResponseHandler.HandleErrorResponse(errorDto);
            }
        }

        bool IsAnOutstanding(WebRequest request)
        {
            return OutstandingWebRequests.ContainsKey(request);
        }

        void DecideToRetryOrNot(WebRequest request, ServerErrorResponseDto errorDto)
        {
            var state = OutstandingWebRequests[request];

            // Example with RetryCount 3: the first three failures are each retried, and the fourth
            // failure, seen when the count is 0, is final. That makes up to four attempts in
            // total.
            if (ShouldStopTrying(state))
            {
                CleanupAndFireFinalErrorDelegate(request, errorDto);
            }
            else
            {
                // RetryLogger is called only for failures that will be retried. The final failure
                // goes only to the response handler.
                request.RetryLogger.Invoke(errorDto);
                RetryRequest(request, state);
            }
        }

        void RetryRequest(WebRequest request, OutstandingWebRequestState state)
        {
            state.RemainingRetryCount--;

            // A positive wait goes through the delay handler. Zero or a negative wait sends the
            // request again immediately, within the failure callback.
            if (request.RetryWaitTimeSeconds > 0f)
            {
                WaitThenReprocessRequest(request, request.RetryWaitTimeSeconds);
            }
            else
            {
                ReprocessRequest(request);
            }
        }

        void CleanupAndFireFinalErrorDelegate(WebRequest request, ServerErrorResponseDto errorDto)
        {
            // Tracking is removed before the handler runs, so the handler may process the same
            // request again.
            OutstandingWebRequests.Remove(request);
            request.ResponseHandler.HandleErrorResponse(errorDto);
        }

        static bool ShouldStopTrying(OutstandingWebRequestState state)
        {
            // Only exactly zero stops the retries. Each retry lowers the count by one, starting
            // from request.RetryCount.
            return state.RemainingRetryCount == 0;
        }

        void WaitThenReprocessRequest(WebRequest request, float seconds)
        {
            // The delay's cancelable replaces the HTTP one inside the caller's handle, so
            // cancelling during the wait stops the timer.
            var cancelable = CancelableDelayHandler.Delay(seconds, () => OnReprocessDelayComplete(request));

            var wrappedCancelable = OutstandingWebRequests[request].CurrentCancelableHttpRequest;
            wrappedCancelable.IsRetrying = true;
            wrappedCancelable.Cancelable = cancelable;
        }

        void OnReprocessDelayComplete(WebRequest request)
        {
            ReprocessRequest(request);
        }

        protected virtual Cancelable DoGet(IHttp http, string url, Dictionary<string, string> headers, Action<string> onSuccess, Action<ServerErrorResponseDto> onFailure)
        {
            // Only header names are logged, not their values.
            ChannelLogger.LogVerbose("NET", () => string.Format("[JsonWebRequestProcessor] DoGet\n  url: {0}\n  headers: {1}",
                                                                url,
                                                                string.Join(", ", new List<string>(headers.Keys).ToArray())));

            return http.Get(url, GenerateHttpResponseDelegate(url, onSuccess, onFailure), headers);
        }

        protected virtual Cancelable DoPost(IHttp http, string url, string body, Dictionary<string, string> headers, Action<string> onSuccess, Action<ServerErrorResponseDto> onFailure)
        {
            ChannelLogger.LogVerbose("NET", () => string.Format("[JsonWebRequestProcessor] DoPost\n  url: {0}\n  body: {1}\n  headers: {2}",
                                                                url,
                                                                body,
                                                                string.Join(", ", new List<string>(headers.Keys).ToArray())));

            return http.Post(url, body, GenerateHttpResponseDelegate(url, onSuccess, onFailure), headers);
        }

        /// <summary>
        /// Each attempt gets its own response delegate, created with the success and failure
        /// actions that are bound to this request.
        /// </summary>
        private HttpResponseDelegate GenerateHttpResponseDelegate(string url, Action<string> onSuccess, Action<ServerErrorResponseDto> onFailure)
        {
            return ResponseDelegateFactory.GenerateHttpResponseDelegate(url, onSuccess, onFailure);
        }
    }
}
