/*
 * Declares quest existence checks and config lookup by id, plus setting a refresh value from a
 * long and reading the next quest time as a TimeSpan.
 */
using BravoNor.Core.Data;
using System;

namespace BravoNor.Core.Services
{
	public interface QuestDataService
	{
		bool Exists(string questId);
		void SetRefreshTime(long nextAvailable);
		TimeSpan NextQuestTime();
		QuestConfig GetQuest(string questId);
	}
}
