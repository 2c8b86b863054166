/*
 * Copies a dictionary of named values onto an existing object by reflection. Each entry is matched
 * first to a public field and then to a public property of that name, and keys that match neither
 * are ignored. Simple members (primitives, strings, enums, System.Type) are assigned after
 * GetValue converts type strings and enum names. Every other member type goes to
 * ReferenceTypeDeserializer when the member is null, or is populated in place when the member
 * already holds an object.
 */
using BravoNor.Core.Serialization;
using System.Collections.Generic;
using System.Reflection;

namespace BravoNor.Core.Serialization
{
    public class DefaultDeserializer : Deserializer
    {
        [Inject]
        public ReferenceTypeDeserializer ReferenceTypeDeserializer { private get; set; }

        [Inject]
        public Deserializer Deserializer { private get; set; }

        /// <summary>
        /// Entries are applied in the dictionary's enumeration order. The object is filled in place
        /// and nothing is created here, and a null objectToDeserialize fails at GetType.
        /// </summary>
        public void Deserialize(object objectToDeserialize, Dictionary<string, object> properties)
        {
            var objectType = objectToDeserialize.GetType();
            foreach (var propertyEntry in properties)
            {
                SetPropertyOrField(objectToDeserialize, objectType, propertyEntry);
            }
        }

        private void SetPropertyOrField(
            object objectToDeserialize,
            System.Type objectType,
            KeyValuePair<string, object> propertyEntry
        )
        {
            // Fields take precedence over properties: when a field and a property share a name,
            // the property is never touched.
            var field = objectType.GetField(propertyEntry.Key);
            if (field != null)
            {
                // Const fields cannot be assigned, so a serialized value for one is silently
                // dropped.
                if (ReflectionUtils.IsConstField(field))
                {
                    return;
                }

                SetField(objectToDeserialize, propertyEntry, field);
                return;
            }

            var property = objectType.GetProperty(propertyEntry.Key);
            if (property != null)
            {
                SetProperty(objectToDeserialize, propertyEntry, property);
            }
        }

        private void SetProperty(
            object objectToDeserialize,
            KeyValuePair<string, object> propertyEntry,
            PropertyInfo property
        )
        {
            if (IsReferenceType(property.PropertyType))
            {
                SetReferenceTypeProperty(objectToDeserialize, propertyEntry.Value, property);
            }
            else
            {
                var value = GetValue(property.PropertyType, propertyEntry.Value);
                property.SetValue(objectToDeserialize, value, null);
            }
        }

        private void SetReferenceTypeProperty(
            object objectToDeserialize,
            object value,
            PropertyInfo property
        )
        {
            // An existing instance is kept and filled through the overload that takes a
            // $type/$data wrapper, so its $type does not replace it. A null member gets a new
            // object created from the wrapper.
            var propertyValue = property.GetValue(objectToDeserialize, null);
            if (propertyValue == null)
            {
                property.SetValue(
                    objectToDeserialize,
                    ReferenceTypeDeserializer.Deserialize(value),
                    null
                );
            }
            else
            {
                ReferenceTypeDeserializer.Deserialize(propertyValue, value);
            }
        }

        private void SetField(
            object objectToDeserialize,
            KeyValuePair<string, object> propertyEntry,
            FieldInfo field
        )
        {
            if (IsReferenceType(field.FieldType))
            {
                SetReferenceTypeField(objectToDeserialize, propertyEntry.Value, field);
            }
            else
            {
                var value = GetValue(field.FieldType, propertyEntry.Value);
                field.SetValue(objectToDeserialize, value);
            }
        }

        private void SetReferenceTypeField(
            object objectToDeserialize,
            object value,
            FieldInfo field
        )
        {
            // Unlike the property path, an existing field value is filled by casting value
            // straight to Dictionary<string, object> and passing it to the injected Deserializer.
            // Its keys are therefore matched directly against the field object's members, and a
            // non-dictionary value throws at the cast.
            var fieldValue = field.GetValue(objectToDeserialize);
            if (fieldValue == null)
            {
                field.SetValue(objectToDeserialize, ReferenceTypeDeserializer.Deserialize(value));
            }
            else
            {
                Deserializer.Deserialize(
                    fieldValue,
                    (Dictionary<string, object>) value
                );
            }
        }

        /// <summary>
        /// Decides which member types take the nested-object path: anything that is not primitive,
        /// string, System.Type or an enum. This means structs such as decimal or DateTime also
        /// count as reference types here.
        /// </summary>
        private static bool IsReferenceType(System.Type type)
        {
            return !type.IsPrimitive
                   && type != typeof(string)
                   && type != typeof(System.Type)
                   && !type.IsEnum;
        }

        /// <summary>
        /// System.Type members arrive as type strings, and enums may arrive by name; for example
        /// "Red" for an enum with a Red member becomes that value via Enum.Parse. All other values
        /// are returned unchanged and must already suit the member's type.
        /// </summary>
        private static object GetValue(System.Type type, object value)
        {
            if (typeof(System.Type) == type)
            {
                return GetValueAsType(value);
            }

            if (type.IsEnum && value is string)
            {
                return System.Enum.Parse(type, (string) value);
            }

            return value;
        }

        private static object GetValueAsType(object value)
        {
            // A null or empty string yields a null Type without consulting SerializedTypeGetter,
            // which throws TypeNotFoundException for names it cannot resolve.
            var typeString = (string) value;
            return string.IsNullOrEmpty(typeString) ? null : SerializedTypeGetter.GetTypeFromTypeString(typeString);
        }
    }
}
