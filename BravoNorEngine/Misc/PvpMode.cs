namespace BravoNor.Engine
{
    // Casual is 004's default; the serializer's copies use two sets of names (Standard/Quick/Ranked and
    // Normal/Blitz/Frenzy). Each name keeps its own value so ToString() (sent to the matchmaking server by 004) stays unambiguous.
    public enum PvpMode
    {
        Casual,
        Standard,
        Quick,
        Ranked,
        Normal,
        Blitz,
        Frenzy
    }
}
