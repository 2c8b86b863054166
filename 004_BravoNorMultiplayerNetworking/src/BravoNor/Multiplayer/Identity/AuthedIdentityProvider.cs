/*
 * Supplies the authenticated identity string, sent as a header, and whether one exists.
 */
namespace BravoNor.Multiplayer.Identity
{
    public interface AuthedIdentityProvider
    {
        string GetIdentity();
        bool HasIdentity();
    }
}
