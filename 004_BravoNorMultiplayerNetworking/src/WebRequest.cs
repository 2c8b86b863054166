/*
 * Describes one HTTP request: target, body, method, transport flag, response handler, header
 * providers and retry settings. A WebRequestProcessor consumes it.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class WebRequest
    {
        public string Url;
        public string RequestBody;
        public bool IsPost;
        public bool DontUseUnity = true;
        public WebRequestResponseHandler ResponseHandler;
        public Action<ServerErrorResponseDto> RetryLogger;
        public List<WebRequestHeaderProvider> HeaderProviders;
        public int RetryCount;
        public float RetryWaitTimeSeconds;

        private static readonly Action<ServerErrorResponseDto> NullDelegate = (x) => { };
        
        public WebRequest()
        {
            // RetryLogger starts as a shared no-op, so it can be invoked without a null check.
            // HeaderProviders stays null until a header is added.
            RetryLogger = NullDelegate;
        }
    }
}
