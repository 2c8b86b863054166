/*
 * Identifies const fields as literal and not init-only, so readonly fields are not counted.
 */
using System.Reflection;

namespace BravoNor.Core.Serialization
{
    public class ReflectionUtils
    {
        public static bool IsConstField(FieldInfo field)
        {
            return field.IsLiteral && !field.IsInitOnly;
        }
    }
}
