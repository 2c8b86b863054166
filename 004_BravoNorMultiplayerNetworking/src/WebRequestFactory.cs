/*
 * Builds WebRequest objects for JSON and plain-string GET and POST calls. Each gets a response
 * handler that either deserializes the body into a type or passes it through unchanged. The
 * authentication and version header providers need injected services and are built in PostInject,
 * so AddAuthTokenHeaders and AddVersionsHeaders depend on injection having finished. Providers are
 * only stored on the request, so their values are read whenever AddHeaders is later called on
 * them.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Multiplayer.Config;
using BravoNor.Multiplayer.Identity;

namespace BravoNor.Multiplayer.Networking
{
    public class WebRequestFactory
    {
        /// <summary>
        /// Built in PostInject and null until then.
        /// </summary>
        private AuthedRequestHeaderProvider AuthedRequestHeaderProvider;
        private VersionsRequestHeaderProvider VersionsRequestHeaderProvider;

        [Inject]
        public JsonClassDeserializationWrapper JsonSerializer { private get; set; }

        [Inject]
        public AuthedIdentityProvider AuthedIdentityProvider { private get; set; }

        [Inject]
        public AuthTokenProvider AuthTokenProvider { private get; set; }

        [Inject]
        public BuildInfoProvider BuildInfoProvider { private get; set; }

        [Inject]
        public PlatformProvider PlatformProvider { private get; set; }

        [Inject]
        public AssetBundleInfoProvider AssetBundleInfoProvider { private get; set; }

        [PostConstruct]
        public void PostInject()
        {
            AuthedRequestHeaderProvider = new AuthedRequestHeaderProvider(AuthedIdentityProvider, AuthTokenProvider, PlatformProvider);
            VersionsRequestHeaderProvider = new VersionsRequestHeaderProvider(AssetBundleInfoProvider, PlatformProvider, BuildInfoProvider);
        }

        public virtual WebRequest CreateSerializedJsonPostRequest<P, R>(string url, P requestData, Action<R> onSuccess, Action<ServerErrorResponseDto> onFailure) where R : new()
        {
            // A null payload becomes the empty object "{}" and is not serialized. Otherwise the
            // payload is serialized with the declared type P passed to the serializer.
            string body = requestData != null ? JsonSerializer.Serialize(typeof(P), requestData) : "{}";
            var result = new WebRequest
            {
                Url = url,
                IsPost = true,
                RequestBody = body,
                ResponseHandler = new DeserializeJsonWebRequestResponseHandler<R>(JsonSerializer, onSuccess, onFailure),
            };
            // Only JSON POST bodies get the Content-Type provider. The GET builders attach no
            // header provider at all.
            AddWebRequestHeader(result, JsonRequestHeaderProvider);
            return result;
        }

        public virtual WebRequest CreateSerializedJsonPostRequest<R>(string url, Action<R> onSuccess, Action<ServerErrorResponseDto> onFailure) where R : new()
        {
            // Uses Object with a null payload, so the body is always "{}".
            return CreateSerializedJsonPostRequest<Object, R>(url, null, onSuccess, onFailure);
        }

        public virtual WebRequest CreateStringPostRequest(string url, Action onSuccess, Action<ServerErrorResponseDto> onFailure)
        {
            var result = new WebRequest
            {
                Url = url,
                IsPost = true,
                RequestBody = "{}",
                ResponseHandler = new PassThroughWebRequestResponseHandler((string droppedArg) => { onSuccess(); }, onFailure),
            };
            AddWebRequestHeader(result, JsonRequestHeaderProvider);
            return result;
        }

        public virtual WebRequest CreateStringPostRequest(string url, string data, bool isJsonData, Action<string> onSuccess, Action<ServerErrorResponseDto> onFailure)
        {
            var result = new WebRequest
            {
                Url = url,
                IsPost = true,
                RequestBody = data,
                ResponseHandler = new PassThroughWebRequestResponseHandler(onSuccess, onFailure),
            };
            // When isJsonData is false, no provider is added and HeaderProviders stays null.
            if (isJsonData)
            {
                AddWebRequestHeader(result, JsonRequestHeaderProvider);
            }
            return result;
        }

        public virtual WebRequest CreateSerializedJsonGetRequest<R>(string url, Action<R> onSuccess, Action<ServerErrorResponseDto> onFailure) where R : new()
        {
            // GET requests carry no body and no header providers.
            return new WebRequest
            {
                Url = url,
                IsPost = false,
                RequestBody = null,
                ResponseHandler = new DeserializeJsonWebRequestResponseHandler<R>(JsonSerializer, onSuccess, onFailure),
            };
        }

        public virtual WebRequest CreateStringGetRequest(string url, Action<string> onSuccess, Action<ServerErrorResponseDto> onFailure)
        {
            return new WebRequest
            {
                Url = url,
                IsPost = false,
                RequestBody = null,
                ResponseHandler = new PassThroughWebRequestResponseHandler(onSuccess, onFailure),
            };
        }

        /// <summary>
        /// Appends rather than replaces. Calling this twice adds the provider twice, and the second
        /// run rewrites the same header keys.
        /// </summary>
        public virtual void AddAuthTokenHeaders(WebRequest webRequest)
        {
            AddWebRequestHeader(webRequest, AuthedRequestHeaderProvider);
        }

        public virtual void AddVersionsHeaders(WebRequest webRequest)
        {
            AddWebRequestHeader(webRequest, VersionsRequestHeaderProvider);
        }

        private void AddWebRequestHeader(WebRequest webRequest, WebRequestHeaderProvider webRequestHeaderProvider)
        {
            // Created lazily because WebRequest leaves the list null.
            if (webRequest.HeaderProviders == null)
            {
                webRequest.HeaderProviders = new List<WebRequestHeaderProvider>();
            }
            webRequest.HeaderProviders.Add(webRequestHeaderProvider);
        }
        
        /// <summary>
        /// One stateless instance shared by every request this factory builds; it is set at
        /// construction, before PostInject runs.
        /// </summary>
        private readonly JsonRequestHeaderProvider JsonRequestHeaderProvider = new JsonRequestHeaderProvider();
    }
}
