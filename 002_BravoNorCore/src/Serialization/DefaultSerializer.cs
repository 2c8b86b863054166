/*
 * Turns an object into a dictionary of member names to plain values. Serialize first looks for a
 * serializer registered through MapSerializer for the object's exact runtime type. Otherwise it
 * reflects over public properties and then public fields, sending each value through
 * SerializeValue. SerializeValue consults the map again by declared member type, turns System.Type
 * into its assembly-qualified name, and passes primitives, strings and enums through unchanged.
 */
using BravoNor.Core.Serialization;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace BravoNor.Core.Serialization
{
    public class DefaultSerializer : Serializer
    {
        /// <summary>
        /// Keyed by exact type, with no base-class or interface lookup; mapping the same type again
        /// replaces the earlier entry.
        /// </summary>
        private readonly Dictionary<Type, Serializer> SerializerMap = new Dictionary<Type, Serializer>();

        public void MapSerializer<T>(Serializer serializer)
        {
            SerializerMap[typeof(T)] = serializer;
        }

        public Dictionary<string, object> Serialize(object obj)
        {
            // obj must not be null, since its runtime type is read before any check.
            var serializer = GetMappedSerializer(obj.GetType());
            
            return serializer != null
                ? serializer.Serialize(obj)
                : SerializeUsingReflection(obj);
        }

        private Dictionary<string, object> SerializeUsingReflection(object obj)
        {
            var propertyMap = new Dictionary<string, object>();

            // Properties are written before fields, so a field with the same name as a property
            // overwrites the property's entry.
            SerializeProperties(obj, propertyMap);
            SerializeFields(obj, propertyMap);

            return propertyMap;
        }

        private void SerializeFields(object obj, IDictionary<string, object> propertyMap)
        {
            foreach (var field in obj.GetType().GetFields())
            {
                if (!ReflectionUtils.IsConstField(field))
                {
                    SerializeField(field, obj, propertyMap);
                }
            }
        }

        private void SerializeField(FieldInfo field, object obj,
            IDictionary<string, object> propertyMap)
        {
            var value = field.GetValue(obj);
            // A field whose current value is a collection is left out of the map entirely. A null
            // value is not a collection and still goes through SerializeValue.
            if (value is ICollection)
            {
                return;
            }

            propertyMap[field.Name] = SerializeValue(field.FieldType, value);
        }

        private void SerializeProperties(object obj, IDictionary<string, object> propertyMap)
        {
            foreach (PropertyInfo property in obj.GetType().GetProperties())
            {
                SerializeProperty(obj, propertyMap, property);
            }
        }

        private void SerializeProperty(object obj, IDictionary<string, object> propertyMap, PropertyInfo property)
        {
            // Properties marked with Inject hold injected services rather than state, so they are
            // skipped.
            if (!IsInjectable(property))
            {
                propertyMap[property.Name] = SerializeValue(property.PropertyType, property.GetValue(obj, null));
            }
        }

        private bool IsInjectable(PropertyInfo property)
        {
            var customAttributes = property.GetCustomAttributes(true);
            foreach (var attribute in customAttributes)
            {
                if (attribute is Inject)
                {
                    return true;
                }
            }

            return false;
        }

        private object SerializeValue(Type type, object value)
        {
            // The lookup uses the declared member type, not the runtime type of value, so a field
            // declared as a base class uses the base class's mapping.
            var mappedSerializer = GetMappedSerializer(type);
            if (mappedSerializer != null)
            {
                return mappedSerializer.Serialize(value);
            }

            if (type == typeof(Type))
            {
                return GetValueAsTypeString(value);
            }

            if (IsValueType(type))
            {
                return value;
            }
            
            // Any other unmapped type ends serialization with an exception, including a null value
            // of such a type.
            throw new SerializationException(type + " is not serializable");
        }

        private Serializer GetMappedSerializer(Type type)
        {
            Serializer serializer;
            SerializerMap.TryGetValue(type, out serializer);
            return serializer;
        }

        private static object GetValueAsTypeString(object value)
        {
            return value == null ? null : ((Type) value).AssemblyQualifiedName;
        }

        private static bool IsValueType(Type type)
        {
            return type.IsPrimitive || type == typeof(string) || type.IsEnum;
        }
    }
}
