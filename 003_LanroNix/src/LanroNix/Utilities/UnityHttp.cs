/*
 * IHttp as a Unity component: each request is a WWW run in a coroutine, and the delegate gets the
 * status code from the reply's status line (0 when there was no reply) and the body text.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using BravoNor.Multiplayer.Networking;
using UnityEngine;

namespace LanroNix.Utilities
{
    public class UnityHttp : MonoBehaviour, IHttp
    {
        /// <summary>
        /// Optional; when it is null, request errors are not logged.
        /// </summary>
        public ILog Log { get; set; }

        public Cancelable Get(string url, HttpResponseDelegate responseDelegate)
        {
            return Get(url, responseDelegate, null);
        }

        public Cancelable Get(string url, HttpResponseDelegate responseDelegate, Dictionary<string, string> headers)
        {
            // The request runs as a coroutine on this component, so the component must sit on an
            // active GameObject. Deactivating or destroying that object stops requests in flight
            // before their delegate runs.
            StartCoroutine(Request(url, null, responseDelegate, headers));
            return NullCancelable.Instance;
        }

        public Cancelable Post(string url, string body, HttpResponseDelegate responseDelegate)
        {
            return Post(url, body, responseDelegate, null);
        }

        public Cancelable Post(string url, string body, HttpResponseDelegate responseDelegate, Dictionary<string, string> headers)
        {
            // A non-null body makes WWW send a POST, while Get passes null and so sends a GET.
            StartCoroutine(Request(url, Encoding.UTF8.GetBytes(body), responseDelegate, headers));
            return NullCancelable.Instance;
        }

        private IEnumerator Request(string url, byte[] body, HttpResponseDelegate responseDelegate, Dictionary<string, string> headers)
        {
            WWW www = new WWW(url, body, headers ?? new Dictionary<string, string>());
            yield return www;

            int status = 0;
            string statusLine;
            // The status is the second space-separated token of the status line: "HTTP/1.1 404 Not
            // Found" gives 404. With no such entry, or a token that is not a number, status stays
            // 0.
            if (www.responseHeaders.TryGetValue("STATUS", out statusLine))
            {
                int.TryParse(statusLine.Split(' ')[1], out status);
            }
            if (Log != null && www.error != null)
            {
                Log.Warning("HTTP " + url + " failed: " + www.error);
            }
            // The delegate runs on success and failure alike; callers tell them apart by status.
            responseDelegate(status, www.text);
        }
    }
}
