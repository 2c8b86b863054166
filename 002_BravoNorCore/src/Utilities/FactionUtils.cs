/*
 * Converts between FactionType values and the Plants and Zombies component types. Enum mappings
 * test only for ZOMBIE and treat any other value as PLANT. Entity mappings test only for Plants,
 * so an entity with no faction component counts as ZOMBIE.
 */
using System;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
	public class FactionUtils
	{
		public static FactionType GetOpposingFaction(FactionType factionType)
		{
			return factionType != FactionType.ZOMBIE ? FactionType.ZOMBIE : FactionType.PLANT;
		}

		public static Type GetFactionClassType(FactionType factionType)
		{
			return factionType != FactionType.ZOMBIE ? typeof(Plants) : typeof(Zombies);
		}

		public static FactionType GetFactionType(EntityModel entityModel, int entityId)
		{
            return GetFactionType(entityModel.GetEntityById(entityId));
		}

		public static FactionType GetFactionType(Entity entity)
		{
			return entity.HasComponent<Plants>() ? FactionType.PLANT : FactionType.ZOMBIE;
		}

		public static Type GetFactionClassType(Entity entity)
		{
			return entity.HasComponent<Plants>() ? typeof(Plants) : typeof(Zombies);
		}
	}
}
