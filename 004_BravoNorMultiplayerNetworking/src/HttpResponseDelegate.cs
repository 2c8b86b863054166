/*
 * Callback that receives an HTTP status code and the raw response body.
 */
namespace BravoNor.Multiplayer.Networking
{
    public delegate void HttpResponseDelegate(int status, string body);
}
