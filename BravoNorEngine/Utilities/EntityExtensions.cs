/*
 * Entity helpers that accept null: a null entity is never of a type, has owner id -1, and has no
 * active ability.
 */
using BravoNor.Engine.Components;

namespace BravoNor.Engine.Utilities
{
    public static class EntityExtensions
    {
        public static bool IsType<T>(this Entity entity) where T : class, Component
        {
            return entity != null && entity.HasComponent<T>();
        }

        public static int GetOwnerId(this Entity entity)
        {
            var owner = entity == null ? null : entity.GetComponent<Owner>();
            return owner == null ? -1 : owner.OwnerId;
        }

        public static bool HasGrantableAbility<T>(this Entity entity) where T : GrantableAbility
        {
            var ability = entity == null ? null : entity.GetComponent<T>();
            // The component must exist and report itself active; an inactive granted ability
            // counts as absent.
            return ability != null && ability.IsActive();
        }
    }
}
