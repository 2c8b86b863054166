/*
 * A field-only holder of one player's game settings: faction, deck size and draw counts, hand
 * limit, starting sun and health, shuffle and mulligan switches, super-block values, and switches
 * for drawing on an empty deck and timed turns.
 */
using BravoNor.Engine.Components;

namespace BravoNor.Engine.Utilities
{
    public class PlayerParameters
    {
        public FactionType Faction;
        public int MinimumDeckSize;
        public int InitialCardsToDrawFromDeck;
        public int InitialCardsToDrawFromSuperpowerPool;
        public int NumCardsToDrawPerTurn;
        public int InitialSunCount;
        public bool ShuffleDeckAtStartOfGame;
        public bool ShuffleSuperpowerPoolAtStartOfGame;
        public bool MulliganAtStartOfGame;
        public int MaxHandSize;
        public int InitialHealth;
        public int SuperBlockChance;
        public int SuperBlockHealthThreshold;
        public int BlockMeterMax;
        public SuperBlockTable SuperBlockTable;
        public bool DiesWhenDrawingOnEmpty;
        public bool HasTimedTurns;
    }
}
