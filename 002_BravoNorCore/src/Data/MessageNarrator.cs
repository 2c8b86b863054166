/*
 * Names the narrator of a message: none, Plants or Zombies.
 */
using System.Diagnostics.CodeAnalysis;

namespace BravoNor.Core.Data
{
    [ExcludeFromCodeCoverage]
    public enum MessageNarrator
    {
        None,
        Plants,
        Zombies
    }
}
