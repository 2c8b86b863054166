namespace BravoNor.Engine
{
    // One enum for every spelling the files use. Plant/Zombie/Shared keep the values 0/1/2 the
    // serializer casts to int; spellings of the same word are aliases; other names have their own value.
    public enum FactionType
    {
        Plant = 0,
        PLANT = Plant,
        Plants = Plant,
        Zombie = 1,
        ZOMBIE = Zombie,
        Zombies = Zombie,
        Shared = 2,
        NoFaction = 3,
        Neutral = 4,
        Machine = 5,
        PvZ = 6,
        PLAYER = 7,
        CROSS_FACTION = 8,
        SUN = 9,
        BRAINS = 10,
        AnyFriendly = 11,
        Friendly = 12,
        Enemy = 13,
        Premium = 14,
        Other = 15
    }
}
