/*
 * Game-mode filter: any mode, player versus environment, or player versus player.
 */
namespace BravoNor.Core.Data
{
    public enum GameType
    {
        Any,
        PvE,
        PvP
    }
}
