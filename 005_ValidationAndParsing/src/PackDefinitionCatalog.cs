/*
 * Parses pack JSON into named groups of card and hero ids, and into packs made of weighted slots
 * that point at those groups. Parse reads "groups" before "packs" so that slot entries can resolve
 * group ids. Slots of different packs share one PackDefinitionGroup instance rather than copies.
 * At selection time, a slot picks a group by weighted chance and that group picks one card or hero
 * uniformly. The Clone methods copy down to the id lists so a copy can be pruned independently.
 */
using System.Collections.Generic;
using System.Linq;
using BravoNor.Engine.Data;
using MiniJSON;

namespace ValidationAndParsing
{
    public class PackDefinitionCatalog
    {
        private readonly IDictionary<string, PackDefinition> allPackDefinitions;
        private readonly IDictionary<string, PackDefinitionGroup> allGroups;

        public PackDefinitionCatalog(string json)
        {
            allPackDefinitions = new Dictionary<string, PackDefinition>();
            allGroups = new Dictionary<string, PackDefinitionGroup>();
            Parse(json);
        }

        /// <summary>
        /// Stores the passed dictionaries themselves, so later changes made through the caller's
        /// references show up in lookups.
        /// </summary>
        public PackDefinitionCatalog(
            IDictionary<string, PackDefinition> allPackDefinitions,
            IDictionary<string, PackDefinitionGroup> allGroups )
        {
            this.allPackDefinitions = allPackDefinitions;
            this.allGroups = allGroups;
        }

        /// <summary>
        /// Returns null when no pack has this name.
        /// </summary>
        public PackDefinition Lookup(string name)
        {
            PackDefinition def;
            allPackDefinitions.TryGetValue(name, out def);
            return def;
        }

        /// <summary>
        /// Groups are added with Add, so calling Parse again with a group id already loaded throws
        /// ArgumentException. Packs use the indexer, so a repeated pack id replaces the earlier
        /// definition.
        /// </summary>
        public void Parse(string json)
        {
            Dictionary<string, object> root = Json.Deserialize(json) as Dictionary<string, object>;

            IDictionary<string, object> groups = (IDictionary<string, object>) root["groups"];
            foreach (KeyValuePair<string, object> groupKvp in groups)
            {
                string groupId = groupKvp.Key;
                IDictionary<string, object> group = (IDictionary<string, object>)groupKvp.Value;
                // Card ids arrive as JSON numbers and are stored as decimal strings, e.g. 1042
                // becomes "1042". Hero ids are already strings.
                List<string> cards = ((List<object>)group["cards"]).Select(card => ((int) card).ToString()).ToList();
                List<string> heroes = ((List<object>)group["heroes"]).Select(hero => (string)hero).ToList();
                allGroups.Add(groupId, new PackDefinitionGroup { Cards = cards, Heroes = heroes });
            }

            IDictionary<string, object> packs = (IDictionary<string, object>)root["packs"];
            foreach (KeyValuePair<string, object> packKvp in packs)
            {
                string packId = packKvp.Key;
                PackDefinition packDefinition = new PackDefinition
                {
                    Slots = new List<PackDefinitionSlot>(),
                    Name = packId,
                };
                // The pack is registered before its slots are read, so a slot with an unknown
                // group id throws but leaves this partly filled pack in the dictionary.
                allPackDefinitions[packId] = packDefinition;

                IDictionary<string, object> slots = (IDictionary<string, object>)packKvp.Value;
                List<object> slotsArray = (List<object>) slots["slots"];

                // Records the position in the JSON "slots" array and counts from 0 for each pack.
                int slotIndex = 0;
                foreach (object slotObject in slotsArray)
                {
                    PackDefinitionSlot packDefinitionSlot = new PackDefinitionSlot
                    {
                        GroupsWithChance = new List<PackDefinitionGroupWithChance>(),
                        PackId = packId,
                        SlotIndex = slotIndex,
                    };
                    packDefinition.Slots.Add(packDefinitionSlot);

                    // Each slot is itself an array of {"chance", "group"} objects, one per
                    // candidate group.
                    foreach (Dictionary<string, object> groupObject in (List<object>) slotObject)
                    {
                        PackDefinitionGroupWithChance groupWithChance = new PackDefinitionGroupWithChance();
                        groupWithChance.Chance = (int) groupObject["chance"];
                        string groupId = (string) groupObject["group"];
                        // The indexer throws KeyNotFoundException for a group id absent from
                        // "groups". The same group object is shared by every slot that names it.
                        groupWithChance.Group = allGroups[groupId];
                        packDefinitionSlot.GroupsWithChance.Add(groupWithChance);
                    }

                    ++slotIndex;
                }
            }
        }
    }

    public class PackDefinitionGroup
    {
        public PackDefinitionGroup()
        {
            Cards = new List<string>();
            Heroes = new List<string>();
        }

        public List<string> Cards { get; set; }
        public List<string> Heroes { get; set; }

        public override string ToString()
        {
            return string.Format("Cards: [{0}], Heroes: [{1}]", string.Join(",", Cards.ToArray()), string.Join(",", Heroes.ToArray()));
        }

        /// <summary>
        /// New lists are made so that RemoveAt on the copy leaves the original group's ids intact.
        /// </summary>
        public PackDefinitionGroup Clone()
        {
            PackDefinitionGroup cloned = new PackDefinitionGroup
            {
                Cards = new List<string>(),
                Heroes = new List<string>()
            };
            cloned.Cards.AddRange(Cards);
            cloned.Heroes.AddRange(Heroes);

            return cloned;
        }
    }

    public class PackDefinitionGroupWithChance
    {
        public PackDefinitionGroup Group;
        public int Chance;

        public override string ToString()
        {
            return string.Format("chance: {0}, group: {1}", Chance, Group);
        }

        /// <summary>
        /// Picks uniformly over cards first, then heroes. Example: 3 cards and 2 heroes give
        /// Next(0, 5) in 0..4, where 0..2 select Cards[0..2] and 3..4 select Heroes[0..1]. With
        /// both lists empty, Next returns 0 and Heroes[0] throws.
        /// </summary>
        public BoosterPackContents SelectBoosterPackContent(System.Random random)
        {
            int numHeroes = Group.Heroes == null ? 0 : Group.Heroes.Count;
            int numCards = Group.Cards == null ? 0 : Group.Cards.Count;
            int selectedIndex = random.Next(0, numHeroes + numCards);

            if (selectedIndex < numCards)
            {
                return new BoosterPackContents { Id = Group.Cards[selectedIndex] , IsHero = false};
            }

            return new BoosterPackContents { Id = Group.Heroes[selectedIndex - numCards], IsHero = true };
        }

        /// <summary>
        /// Clones the group too, so pruning the copy's lists cannot alter groups shared in the
        /// catalog.
        /// </summary>
        public PackDefinitionGroupWithChance Clone()
        {
            PackDefinitionGroupWithChance cloned = new PackDefinitionGroupWithChance
            {
                Chance = Chance,
                Group = Group.Clone()
            };
            return cloned;
        }
    }

    public class PackDefinitionSlot
    {
        public PackDefinitionSlot()
        {
            GroupsWithChance = new List<PackDefinitionGroupWithChance>();
        }

        public List<PackDefinitionGroupWithChance> GroupsWithChance { get; set; }
        /// <summary>
        /// "Unknown" and -1 remain only when a slot is built without going through Parse.
        /// </summary>
        public string PackId = "Unknown";
        public int SlotIndex = -1;

        public override string ToString()
        {
            string[] groupsWithChance = GroupsWithChance.Select(groupWithChance => groupWithChance.ToString()).ToArray();

            return string.Format("PackId: {0}, slotIndex: {1}, Groups: [{2}]", PackId, SlotIndex, string.Join(",", groupsWithChance));
        }

        public PackDefinitionSlot Clone()
        {
            PackDefinitionSlot cloned = new PackDefinitionSlot
            {
                PackId = PackId,
                SlotIndex = SlotIndex
            };
            foreach (PackDefinitionGroupWithChance g in GroupsWithChance)
            {
                cloned.GroupsWithChance.Add(g.Clone());
            }
            return cloned;
        }

        /// <summary>
        /// Weighted pick. Example: chances 10 and 30 give a sum of 40; a draw in 0..9 drops below
        /// zero at the first group, and a draw in 10..39 drops below zero at the second. A
        /// zero-chance group is never chosen. An empty list or all-zero chances leave nothing to
        /// subtract, so the exception below is thrown.
        /// </summary>
        public PackDefinitionGroupWithChance SelectGroup(System.Random random)
        {
            int sumOfChances = GroupsWithChance.Sum(group => group.Chance);
            int selection = random.Next(0, sumOfChances);
            foreach (PackDefinitionGroupWithChance g in GroupsWithChance)
            {
                selection -= g.Chance;
                if (selection < 0)
                {
                    return g;
                }
            }
            throw new System.Exception(string.Format("Could not select a random group from PackDefinition For PackId {0} slot index {1} (num groups = {2})", PackId, SlotIndex, GroupsWithChance.Count));
        }
    }
}
