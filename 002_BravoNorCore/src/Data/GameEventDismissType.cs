/*
 * Enumerates how a game event is dismissed, from screen taps and timed waits to manual dismissal.
 */
using System.Diagnostics.CodeAnalysis;

namespace BravoNor.Core.Data
{
    [ExcludeFromCodeCoverage]
    public enum GameEventDismissType
    {
        TapScreen,
        PlayNextCard,
        WaitForSeconds,
        TapFightButton,
        Manual
    }
}
