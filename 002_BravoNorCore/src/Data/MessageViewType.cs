/*
 * Enumerates message presentations: narrator bubbles with top or bottom tails, text hints and card
 * callouts.
 */
using System.Diagnostics.CodeAnalysis;

namespace BravoNor.Core.Data
{
    [ExcludeFromCodeCoverage]
    public enum MessageViewType
    {
        NarratorBubbleTailTop,
        NarratorBubbleTailBottom,
        TextHint,
        CardCallout
    }
}
