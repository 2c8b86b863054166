/*
 * Abstracts HTTP GET and POST, with and without extra headers. Each call reports status and body
 * through the delegate and returns a Cancelable for the pending request.
 */
using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    public interface IHttp
    {
        Cancelable Get(string url, HttpResponseDelegate responseDelegate);
        Cancelable Get(string url, HttpResponseDelegate responseDelegate, Dictionary<string, string> headers);

        Cancelable Post(string url, string body, HttpResponseDelegate responseDelegate);
        Cancelable Post(string url, string body, HttpResponseDelegate responseDelegate, Dictionary<string, string> headers);
    }
}
