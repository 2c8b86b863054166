/*
 * Converts between plays and their string-keyed dictionary form. Serialize stores the platform's
 * bytes, base64-encoded, under the play key, and Deserialize reverses this into a new T.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpPlaySerializationUtil
    {
        [Inject] public ISerializationPlatform SerializationPlatform { private get; set; }

        public virtual T Deserialize<T> (Dictionary<string, object> data) where T : new()
        {
            // Throws if the key is absent, the value is not a string, or it is not valid base64;
            // PvpPlayExecutable catches this.
            var rawData = Convert.FromBase64String((string)data[PvPDataKey.Play]);
            var result = new T();
            SerializationPlatform.Deserialize<T>(rawData, result);

            return result;
        }

        public virtual Dictionary<string, object> Serialize(object dto)
        {
            var rawPlay = SerializationPlatform.Serialize(dto);
            
            return new Dictionary<string, object> {
                {PvPDataKey.Play, Convert.ToBase64String(rawPlay)}
            };
        }
    }
}
