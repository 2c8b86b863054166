using System.Diagnostics.CodeAnalysis;

namespace BravoNor.Core.Data
{
    [ExcludeFromCodeCoverage]
    public enum DesignStatus
    {
        // Not yet implemented, design is in process.
        InDesign,
        // Most aspects of the concept are designed, but there are some significant ambiguities left.
        DraftComplete,
        // The design requires a revision.
        NeedsRevision,
        // This card has been implemented and is releasable.
        Finished
    }
}
