/*
 * Sends GET and POST requests through one HttpClient and hands each result to a delegate through
 * the IActionRouter. Send copies the headers onto the message, starts Run without awaiting it and
 * returns a TokenCancelable at once. Run awaits the reply off the caller's thread, then queues the
 * delegate call. Cancelling the returned object stops a pending request and also suppresses a
 * result that is already queued but has not yet run.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    // IHttp over .NET's HttpClient: the status and body reach the delegate on the main thread; a
    // request that never got an answer reports status 0 with the exception's message.
    public class HttpClientHttp : IHttp
    {
        /// <summary>
        /// Static, so every HttpClientHttp, including each one the factory creates, sends through
        /// this one client.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient();
        private readonly IActionRouter Router;

        public HttpClientHttp(IActionRouter router)
        {
            Router = router;
        }

        public Cancelable Get(string url, HttpResponseDelegate responseDelegate)
        {
            return Get(url, responseDelegate, null);
        }

        public Cancelable Get(string url, HttpResponseDelegate responseDelegate, Dictionary<string, string> headers)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, url), responseDelegate, headers);
        }

        public Cancelable Post(string url, string body, HttpResponseDelegate responseDelegate)
        {
            return Post(url, body, responseDelegate, null);
        }

        public Cancelable Post(string url, string body, HttpResponseDelegate responseDelegate, Dictionary<string, string> headers)
        {
            // A null body is sent as empty UTF-8 string content rather than as no content.
            var message = new HttpRequestMessage(HttpMethod.Post, url) { Content = new StringContent(body ?? "", Encoding.UTF8) };
            return Send(message, responseDelegate, headers);
        }

        private Cancelable Send(HttpRequestMessage message, HttpResponseDelegate responseDelegate, Dictionary<string, string> headers)
        {
            // Null headers mean none. A name that the request headers refuse, such as
            // Content-Type, goes to the content headers instead and replaces the value
            // StringContent set. On a GET, which has no content, such a header is not added.
            foreach (var header in headers ?? new Dictionary<string, string>())
            {
                if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value) && message.Content != null)
                {
                    message.Content.Headers.Remove(header.Key);
                    message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }
            var request = new TokenCancelable();
            // Run is async void and not awaited, so Send returns before the request ends and the
            // caller never sees its exceptions; Run catches them itself.
            Run(message, responseDelegate, request.Source.Token);
            return request;
        }

        private async void Run(HttpRequestMessage message, HttpResponseDelegate responseDelegate, CancellationToken token)
        {
            int status;
            string body;
            try
            {
                // The same token cancels both the send and the body read.
                using (var response = await Client.SendAsync(message, token))
                {
                    status = (int)response.StatusCode;
                    body = await response.Content.ReadAsStringAsync(token);
                }
            }
            catch (Exception e)
            {
                // Any failure, including cancellation or an HttpClient timeout, becomes status 0
                // with the exception message as the body.
                status = 0;
                body = e.Message;
            }
            Router.RouteActionToMainThread(() =>
            {
                // Checked on the main thread, so a Cancel made after the reply arrived but before
                // this action runs still keeps the delegate from being called.
                if (!token.IsCancellationRequested)
                {
                    responseDelegate(status, body);
                }
            });
        }
    }

    /// <summary>
    /// Every Create variant returns the same kind of client, bound to the injected router, which
    /// must be set before Create is called.
    /// </summary>
    public class HttpClientHttpFactory : HttpFactory
    {
        [Inject] public IActionRouter Router { private get; set; }

        public IHttp Create()
        {
            return new HttpClientHttp(Router);
        }

        public IHttp CreateWithoutUsingUnity()
        {
            return Create();
        }

        // No Unity in a .NET host: the same client.
        public IHttp CreateUsingOnlyUnity()
        {
            return Create();
        }
    }
}
