/*
 * One callback per effect; EffectRouter delivers even cancelled effects to it.
 */
namespace BravoNor.Engine
{
    public interface EffectProcessor
    {
        void ProcessEffect(Effect effect);
    }
}
