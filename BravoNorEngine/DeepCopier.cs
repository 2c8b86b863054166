/*
 * Recursively copies an object graph through reflection. Immutable leaf values are shared, and
 * arrays, dictionaries and lists are rebuilt with copied elements. Any other object is created
 * through its parameterless constructor and has every instance field copied, walking up through
 * its base classes.
 */
using System;
using System.Collections;
using System.Reflection;

namespace BravoNor.Engine
{
    // Field-by-field deep copy of plain data objects (components), used when copying entities.
    internal static class DeepCopier
    {
        public static object Copy(object source)
        {
            if (source == null)
            {
                return null;
            }
            Type type = source.GetType();
            // Returned as is; DateTime and decimal are not primitive, so they go through the field
            // copy below.
            if (type.IsPrimitive || type.IsEnum || source is string || source is Type || source is Delegate)
            {
                return source;
            }
            if (source is Array)
            {
                // Clone is shallow, so each element is then replaced by its own copy.
                Array array = (Array)((Array)source).Clone();
                for (int i = 0; i < array.Length; i++)
                {
                    array.SetValue(Copy(array.GetValue(i)), i);
                }
                return array;
            }
            // Needs a parameterless constructor, public or not; types without one make
            // CreateInstance throw.
            object copy = Activator.CreateInstance(type, true);
            if (source is IDictionary)
            {
                IDictionary target = (IDictionary)copy;
                // Cleared in case the constructor added entries; keys are copied as well as
                // values.
                target.Clear();
                foreach (DictionaryEntry entry in (IDictionary)source)
                {
                    target[Copy(entry.Key)] = Copy(entry.Value);
                }
                return copy;
            }
            if (source is IList)
            {
                IList target = (IList)copy;
                target.Clear();
                foreach (object item in (IList)source)
                {
                    target.Add(Copy(item));
                }
                return copy;
            }
            // Declaring each level's fields separately picks up base-class private fields, which
            // GetFields on the derived type alone would miss. Collections that implement neither
            // interface, such as HashSet, are copied this way.
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    field.SetValue(copy, Copy(field.GetValue(source)));
                }
            }
            return copy;
        }
    }
}
