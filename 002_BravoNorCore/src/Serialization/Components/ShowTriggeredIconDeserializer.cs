/*
 * Appends ability ids to a ShowTriggeredIcon from the abilities list that
 * ShowTriggeredIconSerializer writes. A missing or differently typed list adds nothing.
 */
using System.Collections.Generic;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Serialization.Components
{
    public class ShowTriggeredIconDeserializer : Deserializer
    {
        public void Deserialize(object objectToPopulate, Dictionary<string, object> properties)
        {
            var namedAbilities = GetShowTriggeredIcons(properties);
            if (namedAbilities != null)
            {
                var showTriggeredIcon = (ShowTriggeredIcon) objectToPopulate;
                foreach (var namedAbility in namedAbilities)
                {
                    // Each entry must be a boxed int. Existing NamedAbilities are kept, not
                    // cleared first.
                    showTriggeredIcon.NamedAbilities.Add((int) namedAbility);
                }
            }
        }

        /// <summary>
        /// TryGetValue leaves the local null when the key is missing, and the as cast also gives
        /// null for anything that is not a List&lt;object&gt;.
        /// </summary>
        private IEnumerable<object> GetShowTriggeredIcons(
            IDictionary<string, object> properties)
        {
            object namedAbilities;

            properties.TryGetValue(ShowTriggeredIconSerializer.NAMED_ABILITIES_KEY, out namedAbilities);

            return namedAbilities as List<object>;
        }
    }
}
