/*
 * Turns objects into bytes and back using a protobuf-net TypeModel through an in-memory stream.
 * When no model is passed in, it uses the library's shared default runtime model. The deserialize
 * methods read from the given bytes and can fill an existing instance passed as toFill, with the
 * target type taken from T or given explicitly.
 */
using System;
using System.IO;
using ProtoBuf.Meta;
using BravoNor.Engine.Dtos;
using BravoNor.Matchmaking;

namespace BravoNor.Matchmaking
{
    public class ModelSerializationPlatform : ISerializationPlatform
    {
        readonly TypeModel Model;

        public ModelSerializationPlatform(TypeModel model = null)
        {
            Model = model ?? RuntimeTypeModel.Default;
        }

        public byte[] Serialize(object unserialized)
        {
            using (var memoryStream = new MemoryStream())
            {
                Model.Serialize(memoryStream, unserialized);
                // ToArray copies only the bytes that were written, so the result has no unused
                // buffer space at the end.
                return memoryStream.ToArray();
            }
        }

        public T Deserialize<T>(byte[] bytes, T toFill)
        {
            using (var memoryStream = new MemoryStream(bytes))
            {
                return (T)Model.Deserialize(memoryStream, toFill, typeof(T));
            }
        }

        public object Deserialize(byte[] bytes, object toFill, Type type)
        {
            using (var memoryStream = new MemoryStream(bytes))
            {
                return Model.Deserialize(memoryStream, toFill, type);
            }
        }
    }
}
