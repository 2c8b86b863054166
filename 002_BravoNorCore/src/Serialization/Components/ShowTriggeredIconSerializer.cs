/*
 * Writes a ShowTriggeredIcon as a dictionary holding its NamedAbilities under the abilities key.
 */
using System.Collections.Generic;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Serialization.Components
{
    public class ShowTriggeredIconSerializer : Serializer
    {
        public const string NAMED_ABILITIES_KEY = "abilities";
        
        public Dictionary<string, object> Serialize(object obj)
        {
            return new Dictionary<string, object>
            {
                { NAMED_ABILITIES_KEY, SerializeShowTriggeredIcon((ShowTriggeredIcon)obj) }
            };
        }

        /// <summary>
        /// Copies into a new list, so later changes to the component do not alter the serialized
        /// output.
        /// </summary>
        private List<int> SerializeShowTriggeredIcon(ShowTriggeredIcon showTriggeredIcon)
        {
            var serializedIcon = new List<int>();
            serializedIcon.AddRange(showTriggeredIcon.NamedAbilities);
            return serializedIcon;
        }
    }
}
