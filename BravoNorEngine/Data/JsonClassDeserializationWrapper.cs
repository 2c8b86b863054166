using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace BravoNor.Engine.Data
{
    // Maps JSON request and response bodies to and from the DTO classes (public fields, enums by name).
    public class JsonClassDeserializationWrapper
    {
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions
        {
            IncludeFields = true,
            PropertyNameCaseInsensitive = true,
            Converters = { new JsonStringEnumConverter() }
        };

        public virtual string Serialize(Type type, object obj)
        {
            return JsonSerializer.Serialize(obj, type, Options);
        }

        public virtual object Deserialize(Type type, string json)
        {
            return JsonSerializer.Deserialize(json, type, Options);
        }
    }
}
