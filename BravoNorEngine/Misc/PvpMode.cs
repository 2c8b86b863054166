namespace BravoNor.Engine
{
    // The serializer's copies use three different sets of names; each name keeps its own value so
    // ToString() (sent to the matchmaking server by 004) stays unambiguous.
    public enum PvpMode
    {
        Casual,
        Standard,
        Quick,
        Ranked,
        OneVOne,
        FreeForAll,
        SplitPod,
        Normal,
        Blitz,
        Frenzy
    }
}
