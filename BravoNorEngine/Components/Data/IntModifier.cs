/*
 * One additive change, tagged with the duration used to find it once it expires.
 */
using BravoNor.Engine.Effects;

namespace BravoNor.Engine.Components.Data
{
    public class IntModifier
    {
        public int AdditiveAmount;
        public EffectDuration Duration;
    }
}
