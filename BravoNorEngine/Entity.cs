/*
 * Entity holds an id and a map of components keyed by type. Exact lookups use the key, and the
 * assignable variants scan every value with an is test. An entity joins an EntityModel through its
 * Owner field, and changing Id marks that model's id index dirty. For pooling, HandleReturnToPool
 * empties the map, and DeepCopyFrom replaces every component with a DeepCopier copy of the
 * source's component.
 */
using System;
using System.Collections.Generic;

namespace BravoNor.Engine
{
    // An id with its components, one per exact type.
    public class Entity : Poolable
    {
        /// <summary>
        /// The key is the type given when adding, and AddComponent(Type, object) lets it differ
        /// from the object's runtime type; exact lookups only ever see the key.
        /// </summary>
        public Dictionary<Type, Component> ComponentMap = new Dictionary<Type, Component>();

        internal EntityModel Owner;
        private int id;

        public int Id
        {
            get { return id; }
            set
            {
                // The owner is marked dirty so that EntityModel.GetEntityById rebuilds its index
                // and finds the entity under its new id instead of the old one.
                id = value;
                if (Owner != null)
                {
                    Owner.MarkIndexDirty();
                }
            }
        }

        [Inject] public InstanceManager Instances { private get; set; }

        public void SetInstanceManager(InstanceManager instanceManager)
        {
            Instances = instanceManager;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        /// <summary>
        /// Yields null when absent, and only an exact key matches: a component stored under a
        /// subclass of the type is not found here.
        /// </summary>
        public Component GetComponent(Type type)
        {
            Component component;
            ComponentMap.TryGetValue(type, out component);
            return component;
        }

        public T GetAssignableComponent<T>() where T : Component
        {
            // Returns whichever assignable component the dictionary yields first, so with several
            // matches the choice is not set by this code.
            foreach (Component component in ComponentMap.Values)
            {
                if (component is T)
                {
                    return (T)component;
                }
            }
            return default(T);
        }

        // All components assignable to T, in a pooled list the caller returns.
        public PoolableList<Component> GetComponents<T>() where T : Component
        {
            // A list comes from the pool only when Instances is set, and a new list is made
            // otherwise.
            PoolableList<Component> result = Instances != null ? Instances.Acquire<PoolableList<Component>>() : new PoolableList<Component>();
            foreach (Component component in ComponentMap.Values)
            {
                if (component is T)
                {
                    result.Add(component);
                }
            }
            return result;
        }

        public bool HasComponent<T>() where T : Component
        {
            // Exact key only, unlike HasAnyComponents, which also matches subclasses.
            return ComponentMap.ContainsKey(typeof(T));
        }

        public bool HasAnyComponents<T>() where T : Component
        {
            return GetAssignableComponent<T>() != null;
        }

        // Adds a new component of the type, replacing one already there.
        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            // Activator.CreateInstance needs a public parameterless constructor, and the component
            // is neither pooled nor injected.
            Component component = (Component)Activator.CreateInstance(type);
            ComponentMap[type] = component;
            return component;
        }

        public void AddComponent(Type type, object component)
        {
            // The cast throws InvalidCastException when the object is not a Component, before the
            // map is changed.
            ComponentMap[type] = (Component)component;
        }

        public T GetOrAddComponent<T>() where T : Component
        {
            return (T)GetOrAddComponent(typeof(T));
        }

        public Component GetOrAddComponent(Type type)
        {
            // GetComponent yields null when the component is absent, so ?? adds a new one only in
            // that case.
            return GetComponent(type) ?? AddComponent(type);
        }

        public void RemoveComponent<T>() where T : Component
        {
            RemoveComponent(typeof(T));
        }

        public void RemoveComponent(Type type)
        {
            // Removing an absent type is a no-op.
            ComponentMap.Remove(type);
        }

        public void DeepCopyFrom(Entity source, InstanceManager instanceManager)
        {
            Instances = instanceManager;
            Id = source.Id;
            // Clearing first means no component from the target's earlier use survives next to the
            // copied ones.
            ComponentMap.Clear();
            foreach (KeyValuePair<Type, Component> pair in source.ComponentMap)
            {
                // Each component goes through DeepCopier, so copy and source share no component
                // object.
                ComponentMap[pair.Key] = (Component)DeepCopier.Copy(pair.Value);
            }
        }

        // Keeps the id: a transformed card is cleared and reloaded in place, under the same id.
        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            ComponentMap.Clear();
        }
    }
}
