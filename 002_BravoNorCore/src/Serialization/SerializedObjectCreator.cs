/*
 * Creates the instance named by a serialized $type entry. Types that implement Poolable are
 * acquired from the injected InstanceManager, and all others are built by
 * Activator.CreateInstance, which needs a parameterless constructor.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine;

namespace BravoNor.Core.Serialization
{
    public class SerializedObjectCreator
    {
        [Inject]
        public InstanceManager Instances { private get; set; }

        public virtual object CreateObject(Dictionary<string, object> serializedObject)
        {
            var type = SerializedTypeGetter.GetTypeFromSerializedState(serializedObject);
            if (!IsPoolable(type))
            {
                return Activator.CreateInstance(type);
            }

            return Instances.Acquire(type);
        }

        private static bool IsPoolable(Type type)
        {
            return typeof(Poolable).IsAssignableFrom(type);
        }
    }
}
