/*
 * Lets an object overwrite its state with another's, as EffectQueue does.
 */
namespace BravoNor.Engine
{
    public interface DeepCopyable
    {
        void DeepCopyFrom(object source, InstanceManager instanceManager);
    }
}
