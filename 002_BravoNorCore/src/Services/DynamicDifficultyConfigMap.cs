/*
 * Keeps at most one difficulty config per player string id; setting an id again overwrites it, and
 * looking up an unknown id gives null rather than throwing.
 */
using System.Collections.Generic;

namespace BravoNor.Core.Services
{
	public class DynamicDifficultyConfigMap
	{
		readonly Dictionary<string, DynamicDifficultyConfig> DifficultyMap = new Dictionary<string, DynamicDifficultyConfig>();

		/// <summary>
		/// A null playerId throws from the Dictionary indexer, as does a null lookup below.
		/// </summary>
		public virtual void SetConfigForPlayer(string playerId, DynamicDifficultyConfig config)
		{
			DifficultyMap[playerId] = config;
		}

		public virtual DynamicDifficultyConfig GetConfigForPlayer(string playerId)
		{
			DynamicDifficultyConfig config;
			DifficultyMap.TryGetValue(playerId, out config);
			return config;
		}
	}
}
