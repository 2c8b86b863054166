/*
 * Signals a type string that cannot be resolved. It derives from SerializationException, so
 * handlers for that also catch this.
 */
namespace BravoNor.Core.Serialization
{
    public class TypeNotFoundException : SerializationException
    {
        public TypeNotFoundException(string message) : base(message)
        {
        }
    }
}
