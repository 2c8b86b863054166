/*
 * Holds one booster pack item: an id and whether it is a hero.
 */
namespace BravoNor.Engine.Data
{
    public struct BoosterPackContents
    {
        public bool IsHero;
        public string Id;
    }
}
