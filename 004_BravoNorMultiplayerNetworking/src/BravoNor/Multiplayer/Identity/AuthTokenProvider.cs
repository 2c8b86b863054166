/*
 * Supplies the current auth token, which AuthedRequestHeaderProvider reads again for each request.
 */
namespace BravoNor.Multiplayer.Identity
{
    public interface AuthTokenProvider
    {
        string GetCurrentAuthToken();
    }
}
