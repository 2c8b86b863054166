using BravoNor.Engine;

namespace BravoNor.Core.AI
{
    public interface EntityModelCopier
    {
        void Copy(EntityModel sourceModel, EntityModel targetModel, InstanceManager instanceManager);
    }
}
