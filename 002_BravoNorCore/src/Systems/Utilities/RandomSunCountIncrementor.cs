/*
 * Computes one turn's random sun gain. Every entity with a SunCoins component is found through a
 * pooled query. Each of its coins is rolled once, and the results are summed across all entities.
 * A coin count of zero or less adds nothing.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems.Utilities
{
	public class RandomSunCountIncrementor : SunCountIncrementor
	{
		[Inject]
		public MtRandom Rng { private get; set; }

		[Inject]
		public InstanceManager Instances { private get; set; }

		[Inject]
		public EntityFinder Finder { private get; set; }

		public virtual int GetSunCountIncrement()
		{
			var totalSun = 0;

			var sunCoinQuery = HasComponentQuery.GetInstance<SunCoins>(Instances);
			foreach (var entity in Finder.FindEntities(sunCoinQuery))
			{
				totalSun += RollForSun(entity);
			}

			Instances.Return(sunCoinQuery);
			return totalSun;
		}

		int RollForSun(Entity sunCoinEntity)
		{
			var sunCoins = sunCoinEntity.GetComponent<SunCoins>();
			return RollForEachSunCoin(sunCoins.Count);
		}

		int RollForEachSunCoin(int numCoins)
		{
			var generatedSun = 0;

			for (var i = 0; i < numCoins; i++)
			{
				var rngOutput = Rng.Next(0, 100);
				// A roll below 50 gives no sun and 50 or above gives one; for example, rolls 12,
				// 73 and 50 give 2.
				generatedSun += rngOutput < 50 ? 0 : 1;
			}
			return generatedSun;
		}
	}
}
