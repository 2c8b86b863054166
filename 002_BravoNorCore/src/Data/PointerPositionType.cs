/*
 * Tells whether a pointer is placed by coordinates, on a card or on a fighter.
 */
using System.Diagnostics.CodeAnalysis;

namespace BravoNor.Core.Data
{
    [ExcludeFromCodeCoverage]
    public enum PointerPositionType
    {
        Coordinates,
        Card,
        Fighter
    }
}
