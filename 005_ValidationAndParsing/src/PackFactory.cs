/*
 * Builds one booster pack from a definition while keeping the running inventory within per-card
 * limits. BuildPack works on a clone, from which it prunes each card that has reached its limit
 * and each hero already held. It orders the remaining slots by item count, then fills them one by
 * one. After each pick the passed inventory is updated in place, and only later slots are pruned
 * again. Slots left with no items are dropped, so a pack can hold fewer contents than the
 * definition has slots.
 */
using System;
using BravoNor.Engine.Data;

namespace ValidationAndParsing {

    public interface IPackFactory
    {
        UnopenedBoosterPack BuildPack(ICardDataProvider cardDataProvider, System.Random random, PackDefinition packDefinition, PlayerInventory intermediatePlayerInventory);
    }

    public class PackFactory : IPackFactory
    {
        public UnopenedBoosterPack BuildPack(ICardDataProvider cardDataProvider, System.Random random, PackDefinition packDefinition, PlayerInventory intermediatePlayerInventory)
        {
            if (packDefinition == null)
            {
                throw new ArgumentNullException("packDefinition");
            }

            // The clone lets pruning and sorting change lists without altering the caller's
            // definition or groups shared with other packs.
            PackDefinition scratchDefinition = packDefinition.Clone();

            UnopenedBoosterPack pack = new UnopenedBoosterPack();
            
            EliminateConstrainedContentsFromPack(cardDataProvider, scratchDefinition, intermediatePlayerInventory, 0);

            // Ascending order by remaining item count means slots with the fewest options are
            // filled first, before earlier picks can empty them.
            scratchDefinition.Slots.Sort((a, b) => SumSlotItems(a).CompareTo(SumSlotItems(b)));

            pack.PackTypeId = scratchDefinition.Name;
            for (int i = 0; i < scratchDefinition.Slots.Count; ++i)
            {
                PackDefinitionGroupWithChance groupWithChance = scratchDefinition.Slots[i].SelectGroup(random);
                BoosterPackContents boosterPackContent = groupWithChance.SelectBoosterPackContent(random);
                pack.Contents.Add(boosterPackContent);

                AddBoosterPackContentToIntermediatePlayerInventory(intermediatePlayerInventory, boosterPackContent);

                // Pruning starts after the current slot, since earlier slots are already filled.
                // Removed slots shrink Count, which the loop re-reads.
                EliminateConstrainedContentsFromPack(cardDataProvider, scratchDefinition, intermediatePlayerInventory, i + 1);
            }
            return pack;
        }

        /// <summary>
        /// Heroes are counted by string id and cards by an int parsed from the id. A non-numeric
        /// card id makes Convert.ToInt32 throw FormatException.
        /// </summary>
        private static void AddBoosterPackContentToIntermediatePlayerInventory(PlayerInventory intermediatePlayerInventory, BoosterPackContents boosterPackContent)
        {
            if (boosterPackContent.IsHero)
            {
                if (!intermediatePlayerInventory.Heroes.ContainsKey(boosterPackContent.Id))
        		{
                    intermediatePlayerInventory.Heroes[boosterPackContent.Id] = 0;
                }
                intermediatePlayerInventory.Heroes[boosterPackContent.Id] += 1;
            }
            else
            {
                int cardId = Convert.ToInt32(boosterPackContent.Id);

                if (!intermediatePlayerInventory.Cards.ContainsKey(cardId))
                {
                    intermediatePlayerInventory.Cards[cardId] = 0;
                }
                intermediatePlayerInventory.Cards[cardId] += 1;
            }
        }

        /// <summary>
        /// Walks groups and ids backwards so that RemoveAt does not shift unvisited entries. After
        /// removing a slot, slotIndex is decremented so the slot that moved into its place is still
        /// checked. A hero is removed once its id is present in the inventory, whatever the count.
        /// </summary>
        private static void EliminateConstrainedContentsFromPack(ICardDataProvider cardDataProvider, PackDefinition scratchDefinition, PlayerInventory intermediatePlayerInventory, int startSlot)
        {
            for (int slotIndex = startSlot; slotIndex < scratchDefinition.Slots.Count; ++slotIndex)
            {
                PackDefinitionSlot slot = scratchDefinition.Slots[slotIndex];
                for (int chanceIndex = slot.GroupsWithChance.Count - 1; chanceIndex >= 0 ; --chanceIndex)
                {
                    PackDefinitionGroupWithChance chanceGroup = slot.GroupsWithChance[chanceIndex];
                    for (int cardIndex = chanceGroup.Group.Cards.Count - 1; cardIndex >= 0; --cardIndex)
                    {
                        string card = chanceGroup.Group.Cards[cardIndex];
                        if (!EligibleAsReward(cardDataProvider, intermediatePlayerInventory, card))
                        {
                            chanceGroup.Group.Cards.RemoveAt(cardIndex);
                        }
                    }
                    for (int heroIndex = chanceGroup.Group.Heroes.Count - 1; heroIndex >= 0; --heroIndex)
                    {
                        string hero = chanceGroup.Group.Heroes[heroIndex];
                        if (intermediatePlayerInventory.Heroes.ContainsKey(hero))
                        {
                            chanceGroup.Group.Heroes.RemoveAt(heroIndex);
                        }
                    }

                    if (PackDefinitionGroupIsEmpty(chanceGroup.Group))
                    {
                        slot.GroupsWithChance.RemoveAt(chanceIndex);
                    }
                }

                if (slot.GroupsWithChance.Count == 0)
                {
                    scratchDefinition.Slots.RemoveAt(slotIndex);
                    --slotIndex;
                }
            }
        }

        private static bool PackDefinitionGroupIsEmpty(PackDefinitionGroup packDefGroup)
        {
            return packDefGroup.Cards.Count == 0 && packDefGroup.Heroes.Count == 0;
        }

        /// <summary>
        /// Cards the provider does not mark as awardable are never limited. Example: with a limit
        /// of 4, a held count of 3 gives 3 &lt; 4, so the card stays eligible. After one more pick
        /// the count is 4 and the card is pruned.
        /// </summary>
        private static bool EligibleAsReward(ICardDataProvider cardDataProvider, PlayerInventory intermediatePlayerInventory, string card)
        {
            if (!cardDataProvider.IsPveAwardable(card))
            {
                return true;
            }

            int cardId = Convert.ToInt32(card);
            if (!intermediatePlayerInventory.Cards.ContainsKey(cardId))
            {
                return true;
            }

            return intermediatePlayerInventory.Cards[cardId] < cardDataProvider.GetMaxForCard(card);
        }

        /// <summary>
        /// Counts remaining cards and heroes across all groups, which serves as the sort key for
        /// slot order.
        /// </summary>
        private static int SumSlotItems(PackDefinitionSlot slot)
        {
            int sum = 0;
            foreach (PackDefinitionGroupWithChance chance in slot.GroupsWithChance)
            {
                sum += chance.Group.Cards.Count;
                sum += chance.Group.Heroes.Count;
            }
            return sum;
        }
    }

}
