/*
 * Serializable per-player difficulty settings: an Elo range, how many deck cards to swap, which
 * card replaces them for each faction, and an AI Elo bonus.
 */
using System;

namespace BravoNor.Core.Services
{
	[Serializable]
	public class DynamicDifficultyConfig
	{
		public int MinEloRange;
		public int MaxEloRange;
		public int NumCardsToReplace;
		public int PlantReplacementGuid;
		public int ZombieReplacementGuid;
		public int AiEloBonus;
	}
}
