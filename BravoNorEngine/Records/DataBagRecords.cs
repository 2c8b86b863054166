/*
 * Record types whose only content is their type. Every value is written into the DataBagRecord
 * key/value bag, and the bag is cleared when the record returns to the pool.
 */
namespace BravoNor.Engine.Records
{
    // Records written through DataBagRecord.SetValue, and the message records (MessageSystem adds the sender).
    public class AbilityGrantedRecord : DataBagRecord
    {
    }

    public class AbilityRemovedRecord : DataBagRecord
    {
    }

    public class DeadlyDamageRecord : DataBagRecord
    {
    }

    public class EndMulliganRecord : DataBagRecord
    {
    }

    public class MulliganCardRecord : DataBagRecord
    {
    }

    /// <summary>
    /// Like the other types here it adds no fields, so readers find its data by RecordKey in
    /// Values.
    /// </summary>
    public class RedirectAbilityStartRecord : DataBagRecord
    {
    }

    public class TriggeredAbilityStartRecord : DataBagRecord
    {
    }

    public class ReturnToHandFromPlayRecord : DataBagRecord
    {
    }

    public class PhaseResumeRecord : DataBagRecord
    {
    }

    public class DrawHandPhaseStartRecord : DataBagRecord
    {
    }

    public class DrawHandPhaseEndRecord : DataBagRecord
    {
    }

    public class DrawPlayerHandRecord : DataBagRecord
    {
    }
}
