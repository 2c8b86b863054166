/*
 * Writes a ModifiableInt as a one-key dictionary holding only its BaseValue.
 */
using System.Collections.Generic;
using BravoNor.Engine.Components.Data;

namespace BravoNor.Core.Serialization.Components.Data
{
    public class ModifiableIntSerializer : Serializer
    {
        /// <summary>
        /// Must stay equal to ModifiableIntDeserializer.BASE_VALUE_KEY; changing only one of them
        /// breaks the round trip.
        /// </summary>
        public const string BASE_VALUE_KEY = "BaseValue";
        
        public virtual Dictionary<string, object> Serialize(object obj)
        {
            var modifiableInt = (ModifiableInt)obj;
            return new Dictionary<string, object>
            {
                {BASE_VALUE_KEY, modifiableInt.BaseValue}
            };
        }
    }
}
