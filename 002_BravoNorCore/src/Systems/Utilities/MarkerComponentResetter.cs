/*
 * Clears the Slowed and FaceDown markers, the two states that change what
 * FighterDamageEffectCreator produces for an attacking fighter.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
    public class MarkerComponentResetter
    {
        public void Reset(Entity entity)
        {
            entity.RemoveComponent<Slowed>();
            entity.RemoveComponent<FaceDown>();
        }
    }
}
