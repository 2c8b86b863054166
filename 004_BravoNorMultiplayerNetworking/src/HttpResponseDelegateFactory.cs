/*
 * Builds the callback that an HTTP client calls with a status code and body, and sends the result
 * to either a success action or a failure action. It logs every response at debug level with the
 * URL, status and body. Only status 200 counts as success, so any other code, including other 2xx
 * codes, goes down the failure path. On failure the body is parsed into a ServerErrorResponseDto,
 * and the status and URL are always stamped onto it.
 */
using System;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Matchmaking;

namespace BravoNor.Multiplayer.Networking
{
    public class HttpResponseDelegateFactory
    {
        [Inject]
        public JsonClassDeserializationWrapper JsonSerializer { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        public HttpResponseDelegate GenerateHttpResponseDelegate(string url, Action<string> onSuccess, Action<ServerErrorResponseDto> onFailure)
        {
            return (status, responseBody) =>
            {
                ChannelLogger.LogDebug("NET", "Response Received for url: " + url + "\n" +
                                        " response status code: " + status + "\n" +
                                        " response body: " + responseBody);

                // Both branches are virtual hooks, so a subclass can change what counts as success
                // or how failures are reported.
                if (IsSuccess(status))
                {
                    onSuccess(responseBody);
                }
                else
                {
                    HandleFailure(status, url, onFailure, responseBody);
                }
            };
        }

        protected virtual bool IsSuccess(int statusCode)
        {
            return statusCode == 200;
        }

        protected virtual void HandleFailure(int statusCode, string url, Action<ServerErrorResponseDto> onFailure, string responseBody)
        {
            onFailure(TryParseErrorResponse(statusCode, url, responseBody));
        }

        ServerErrorResponseDto TryParseErrorResponse(int statusCode, string url, string responseBody)
        {
            // An empty body skips the JSON parse and still produces a DTO, so onFailure always
            // receives a non-null object.
            if (string.IsNullOrEmpty(responseBody))
            {
                return new ServerErrorResponseDto
                {
                    ErrorDetail = "Empty response body",
                    StatusCode = statusCode,
                    RequestedUrl = url,
                };
            }

            try
            {
                // If the deserializer returns null or another type, the next lines throw, and the
                // catch below turns that into the "Could not parse" DTO.
                var errorResponse = (ServerErrorResponseDto)JsonSerializer.Deserialize(typeof(ServerErrorResponseDto), responseBody);
                errorResponse.StatusCode = statusCode;
                errorResponse.RequestedUrl = url;
                return errorResponse;
            }
            catch (Exception)
            {
                // The raw body is kept in ErrorDebug, so the server's text is not lost when it is
                // not valid error JSON.
                return new ServerErrorResponseDto
                {
                    ErrorDetail = "Could not parse ServerErrorResponseDto",
                    ErrorDebug = responseBody,
                    StatusCode = statusCode,
                    RequestedUrl = url,
                };
            }
        }
    }
}
