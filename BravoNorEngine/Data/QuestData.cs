/*
 * Holds quest state: a quest's descriptive data, its per-event progress counts and a progression
 * state, with QuestProgress gathering progressions in a list.
 */
using System;
using System.Collections.Generic;

namespace BravoNor.Engine.Data
{
    public class QuestEventProgression
    {
        public string EventName;
        public int Progress;
    }

    public class ClientQuestData
    {
        public string Id;
        public string Claim;
        public int Reward;
        public bool LinearProgression;
        public DateTime UtcStartTime;
    }

    public class QuestProgression
    {
        // The serializer's two copies name the states differently; names with the same meaning share a value.
        public enum ProgressionState
        {
            /// <summary>
            /// Default is 0, which a new QuestProgression's State holds until something sets it; it
            /// has no alias.
            /// </summary>
            Default = 0,
            NotStarted = 1,
            BEFORE_STARTED = 1,
            InProgress = 2,
            IN_PROGRESS = 2,
            Completed = 3,
            COMPLETE = 3,
            Expired = 4,
            QUEST_COMPLETE_PENDING_SCHEMEVALUES = 5,
            ATTEMPT_RESET_PENDING_SCHEMEVALUES = 6
        }

        public ClientQuestData QuestData;
        /// <summary>
        /// Starts empty rather than null, whereas QuestData starts null.
        /// </summary>
        public List<QuestEventProgression> EventProgressions = new List<QuestEventProgression>();
        public ProgressionState State;
    }

    public class QuestProgress
    {
        public List<QuestProgression> Progression = new List<QuestProgression>();
    }
}
