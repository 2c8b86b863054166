/*
 * Turns objects into bytes and back; Deserialize also takes an instance toFill, generically or by
 * Type.
 */
using System;

namespace BravoNor.Engine.Dtos
{
    public interface ISerializationPlatform
    {
        byte[] Serialize(object obj);

        T Deserialize<T>(byte[] data, T toFill);

        object Deserialize(byte[] data, object toFill, Type type);
    }
}
