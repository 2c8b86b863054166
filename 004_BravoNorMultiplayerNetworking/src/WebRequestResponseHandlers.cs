/*
 * Two response handlers that route a request's outcome to caller callbacks. One deserializes the
 * success body into T before calling back; the other passes the raw body through unchanged. Both
 * forward error DTOs to the failure callback as they are.
 */
using System;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class DeserializeJsonWebRequestResponseHandler<T> : WebRequestResponseHandler
    {
        private readonly JsonClassDeserializationWrapper Deserializer;
        private readonly Action<T> OnSuccess;
        private readonly Action<ServerErrorResponseDto> OnFailure;

        public DeserializeJsonWebRequestResponseHandler(JsonClassDeserializationWrapper deserializer, Action<T> successHandler, Action<ServerErrorResponseDto> failureHandler)
        {
            this.Deserializer = deserializer;
            this.OnSuccess = successHandler;
            this.OnFailure = failureHandler;
        }

        public void HandleSuccessResponse(string responseBody)
        {
            // The deserializer is given T's type and its result is cast. If it returns an object
            // of another type, the cast throws InvalidCastException and OnSuccess is not called.
            T result = (T) Deserializer.Deserialize(typeof(T), responseBody);
            OnSuccess(result);
        }

        public void HandleErrorResponse(ServerErrorResponseDto errorDto)
        {
            OnFailure(errorDto);
        }
    }

    /// <summary>
    /// Used when the caller wants the body as a string or ignores it, as CreateStringPostRequest's
    /// no-data overload does.
    /// </summary>
    public class PassThroughWebRequestResponseHandler : WebRequestResponseHandler
    {
        private readonly Action<string> OnSuccess;
        private readonly Action<ServerErrorResponseDto> OnFailure;

        public PassThroughWebRequestResponseHandler(Action<string> successHandler, Action<ServerErrorResponseDto> failureHandler)
        {
            this.OnSuccess = successHandler;
            this.OnFailure = failureHandler;
        }

        public void HandleSuccessResponse(string responseBody)
        {
            OnSuccess(responseBody);
        }

        public void HandleErrorResponse(ServerErrorResponseDto errorDto)
        {
            OnFailure(errorDto);
        }
    }
}
