/*
 * Keeps pending effects as a list of groups. The first entry is the current group, and its first
 * effect is the queue front. Effects can be added at the end (AddGroup), into the front group
 * (AddToCurrentGroup), behind the front group and any groups already placed there
 * (AddAfterCurrentGroup), or ahead of everything (InterruptQueue). groupsAfterCurrent counts the
 * groups placed behind the front group since it became the front, and it drops to 0 whenever the
 * front group changes. Only non-empty groups are ever stored, so Peek reads the first effect of
 * the first group without checking.
 */
using System.Collections.Generic;

namespace BravoNor.Engine
{
    // Groups of effects. Groups added "after the current group" keep their call order and come
    // before groups queued earlier; every group has a game-unique id given to its effects.
    public class EffectQueue : EffectCollection
    {
        private class Group
        {
            public int Id;
            public readonly List<Effect> Effects = new List<Effect>();
        }

        private readonly List<Group> groups = new List<Group>();
        private int nextGroupId;
        /// <summary>
        /// Example: with front G0, AddAfterCurrentGroup(A) inserts at index 1 and
        /// AddAfterCurrentGroup(B) at index 2, giving G0, A, B ahead of older queued groups.
        /// </summary>
        private int groupsAfterCurrent;

        public void AddGroup(params Effect[] effects)
        {
            AddGroup((IEnumerable<Effect>)effects);
        }

        public void AddGroup(IEnumerable<Effect> effects)
        {
            InsertGroup(groups.Count, effects);
        }

        public void AddToCurrentGroup(params Effect[] effects)
        {
            AddToCurrentGroup((IEnumerable<Effect>)effects);
        }

        public void AddToCurrentGroup(IEnumerable<Effect> effects)
        {
            // With no groups, the new effects become the front group themselves.
            if (groups.Count == 0)
            {
                InsertGroup(0, effects);
                return;
            }
            AddEffects(groups[0], effects);
        }

        public void AddAfterCurrentGroup(params Effect[] effects)
        {
            AddAfterCurrentGroup((IEnumerable<Effect>)effects);
        }

        public void AddAfterCurrentGroup(IEnumerable<Effect> effects)
        {
            if (groups.Count == 0)
            {
                InsertGroup(0, effects);
                return;
            }
            // The counter grows only when a group was actually inserted; an empty effect list
            // leaves the order unchanged.
            if (InsertGroup(1 + groupsAfterCurrent, effects))
            {
                groupsAfterCurrent++;
            }
        }

        public void InterruptQueue(Effect effect)
        {
            InsertGroup(0, new[] { effect });
            // The interrupting group is now the front, so later after-current groups go directly
            // behind it.
            groupsAfterCurrent = 0;
        }

        public Effect Peek()
        {
            // Returns null on an empty queue.
            return groups.Count == 0 ? null : groups[0].Effects[0];
        }

        public bool ShiftWillChangeGroup()
        {
            return groups.Count == 0 || groups[0].Effects.Count <= 1;
        }

        // Drops the front effect, and its group when that was the last one.
        public void Shift()
        {
            // Throws on an empty queue, so check IsEmpty first, as EffectCollectionProcessor's
            // loop does.
            groups[0].Effects.RemoveAt(0);
            if (groups[0].Effects.Count == 0)
            {
                groups.RemoveAt(0);
                // The new front group has had nothing placed after it yet.
                groupsAfterCurrent = 0;
            }
        }

        public bool IsEmpty()
        {
            return groups.Count == 0;
        }

        public void Reset()
        {
            groups.Clear();
            groupsAfterCurrent = 0;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            EffectQueue other = (EffectQueue)source;
            // Reset drops only this queue's groups; the effects below are new instances acquired
            // by the source effects' runtime types.
            Reset();
            foreach (Group otherGroup in other.groups)
            {
                Group group = new Group { Id = otherGroup.Id };
                foreach (Effect otherEffect in otherGroup.Effects)
                {
                    Effect effect = (Effect)instanceManager.Acquire(otherEffect.GetType());
                    effect.DeepCopyFrom(otherEffect, instanceManager);
                    // The cancel, resolve and routed flags come along too, so a copied blocking
                    // effect is not routed a second time.
                    effect.CopyStateFrom(otherEffect);
                    group.Effects.Add(effect);
                }
                groups.Add(group);
            }
            // Copying the counter keeps ids handed out later from clashing with the copied group
            // ids.
            nextGroupId = other.nextGroupId;
            groupsAfterCurrent = other.groupsAfterCurrent;
        }

        private bool InsertGroup(int index, IEnumerable<Effect> effects)
        {
            // The id is used up even when the group ends up empty and is never stored.
            Group group = new Group { Id = nextGroupId++ };
            AddEffects(group, effects);
            if (group.Effects.Count > 0)
            {
                groups.Insert(index, group);
            }
            return group.Effects.Count > 0;
        }

        private static void AddEffects(Group group, IEnumerable<Effect> effects)
        {
            foreach (Effect effect in effects)
            {
                // This overwrites any earlier group id, including when effects join an existing
                // front group.
                effect.EffectGroupId = group.Id;
                group.Effects.Add(effect);
            }
        }
    }
}
