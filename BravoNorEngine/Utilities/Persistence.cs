/*
 * Two field-only holders of integer progress: a funnel's version and last completed event, and a
 * UI behaviour's source and type, each with time spent so far on the current event.
 */
namespace BravoNor.Engine.Utilities
{
    public class FunnelPersistence
    {
        public int FunnelVersion;
        public int LastCompletedFunnelEvent;
        public int TimeSpentSoFarOnCurrentEvent;
    }

    public class UIBehaviorProgressPersistence
    {
        public int UIBehaviorEntrySource;
        public int UIBehaviorType;
        public int TimeSpentSoFarOnCurrentEvent;
    }
}
