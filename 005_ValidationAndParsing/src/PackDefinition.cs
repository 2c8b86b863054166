/*
 * Names a pack and holds its ordered slots. Clone copies each slot through
 * PackDefinitionSlot.Clone, so a copy's slot and group lists can be trimmed without touching the
 * original.
 */
using System.Collections.Generic;
using System.Linq;
using BravoNor.Engine.Data;

namespace ValidationAndParsing
{
    public class PackDefinition
    {
        public string Name;
        /// <summary>
        /// The 3 is only the initial capacity, and any number of slots may be added.
        /// </summary>
        public List<PackDefinitionSlot> Slots = new List<PackDefinitionSlot>(3);

        public override string ToString()
        {
            string[] slotStrings = Slots.Select(slot => slot.ToString()).ToArray();
            return string.Format("Pack: {0}, Slots: [{1}]", Name, string.Join(",", slotStrings));
        }

        public PackDefinition Clone()
        {
            PackDefinition cloned = new PackDefinition
            {
                Name = Name
            };

            foreach (PackDefinitionSlot slot in Slots)
            {
                cloned.Slots.Add(slot.Clone());
            }

            return cloned;
        }
    }
}
