/*
 * Posts string data to PvP server URLs through the web request processor, with auth and version
 * headers and the non-Unity HTTP client. A successful body is parsed as a JSON object and sent to
 * HttpResponseCommandFactory, which picks a command by its "ty" field and runs it at once.
 * Failures that will be retried go to the server error logger. Only the final failure reaches the
 * caller's errorHandler.
 */
using System;
using System.Collections.Generic;
using BravoNor.Core.Serialization;
using BravoNor.Engine.Dtos;
using BravoNor.Matchmaking;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpDataPoster
    {
        /// <summary>
        /// With these values a request can be sent up to four times, with a 5 second wait before
        /// each retry.
        /// </summary>
        public readonly static RetryParameters DefaultRetryParameters = new RetryParameters
        {
            RetryCount = 3,
            RetryDelay = 5f,
        };

        [Inject]
        public WebRequestProcessor WebRequester { private get; set; }

        [Inject]
        public WebRequestFactory WebRequestFactory { private get; set; }

        [Inject]
        public HttpResponseCommandFactory ResponseHandlerFactory { private get; set; }

        [Inject]
        public JsonWrapper JsonWrapper { private get; set; }

        [Inject]
        public ServerRequestErrorLogger ServerRequestErrorLogger { private get; set; }

        public virtual Cancelable Post(string url, string data, Action<ServerErrorResponseDto> errorHandler)
        {
            var request = CreatePostRequest(url, data, errorHandler, DefaultRetryParameters);
            return WebRequester.Process(request);
        }

        public virtual Cancelable PostWithoutRetries(string url, string data, Action<ServerErrorResponseDto> errorHandler)
        {
            // This uses a RetryParameters with its default values. With a retry count of zero, the
            // first failure is final.
            var request = CreatePostRequest(url, data, errorHandler, new RetryParameters());
            return WebRequester.Process(request);
        }

        WebRequest CreatePostRequest(string url, string data, Action<ServerErrorResponseDto> errorHandler, RetryParameters retryData)
        {
            var request = WebRequestFactory.CreateStringPostRequest(url, data, true, SendToResponseHandler, errorHandler);

            WebRequestFactory.AddAuthTokenHeaders(request);
            WebRequestFactory.AddVersionsHeaders(request);
            request.RetryCount = retryData.RetryCount;
            request.RetryWaitTimeSeconds = retryData.RetryDelay;
            request.DontUseUnity = true;
            // The logger is called for each failure that will be retried, not for the final one.
            request.RetryLogger = ServerRequestErrorLogger.LogError;

            return request;
        }

        void SendToResponseHandler(string body)
        {
            // A body that is not a JSON object becomes null here. The factory treats null as a
            // response with no type and returns a NullExecutable, so nothing happens.
            var genericReponse = JsonWrapper.Deserialize(body) as Dictionary<string, object>;
            ResponseHandlerFactory.Create(genericReponse).Execute();
        }
    }
}
