/*
 * Rebuilds objects from the $type/$data wrappers written by ReferenceTypeSerializer. The
 * one-argument Deserialize creates the instance named by $type through SerializedObjectCreator and
 * then fills it. The two-argument overload fills an instance the caller already has. Both pass the
 * $data dictionary to the injected Deserializer.
 */
using System.Collections.Generic;
using BravoNor.Core.Serialization;

namespace BravoNor.Core.Serialization
{
    public class ReferenceTypeDeserializer
    {
        [Inject]
        public SerializedObjectCreator ObjectCreator { private get; set; }

        [Inject]
        public Deserializer Deserializer { private get; set; }

        public virtual object Deserialize(object serializedObject)
        {
            // Null input gives a null result, matching ReferenceTypeSerializer's output for null.
            if (serializedObject == null)
            {
                return null;
            }

            var properties = ConvertPropertiesToDictionary(serializedObject);
            // Creation must come before population: SerializedObjectCreator reads the $type entry
            // itself to decide which object to build.
            var target = ObjectCreator.CreateObject(properties);
            SetObjectProperties(target, properties);

            return target;
        }

        private void SetObjectProperties(object instance, IDictionary<string, object> properties)
        {
            object value;
            properties.TryGetValue(ReferenceTypeSerializer.DATA_KEY, out value);
            // A missing key and a null value are reported the same way, and the message uses the
            // instance's ToString.
            if (value == null)
            {
                throw new SerializationException("Missing data key for " + instance);
            }

            var propertyMap = value as Dictionary<string, object>;
            if (propertyMap == null)
            {
                throw new SerializationException("Value for data key was not a dictionary deserializing " + instance);
            }

            Deserializer.Deserialize(instance, propertyMap);
        }

        public virtual void Deserialize(object objectToPopulate, object serializedObject)
        {
            // $type is not read here, so the existing object's own type decides which members are
            // set. A null serializedObject throws SerializationException.
            var serializedProperties = ConvertPropertiesToDictionary(serializedObject);
            SetObjectProperties(objectToPopulate, serializedProperties);
        }

        private static Dictionary<string, object> ConvertPropertiesToDictionary(object serializedObject)
        {
            var properties = serializedObject as Dictionary<string, object>;
            if (!(serializedObject is Dictionary<string, object>))
            {
                throw new SerializationException("SerializedObject not properly serialized");
            }

            return properties;
        }
    }
}
