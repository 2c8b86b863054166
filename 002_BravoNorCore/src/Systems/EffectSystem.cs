using BravoNor.Engine;

namespace BravoNor.Core.Systems
{
    // A rules system: registers its effect handlers with the router once, when created.
    public interface EffectSystem
    {
        void RegisterEffectHandlers(EffectRouter router);
    }
}
