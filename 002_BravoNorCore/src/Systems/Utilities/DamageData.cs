/*
 * Groups source, target and lane ids with a damage amount in one value type.
 */
namespace BravoNor.Core.Systems.Utilities
{
	public struct DamageData
	{
		public int SourceId;
		public int TargetId;
		public int LaneId;
		public int Damage;
	}
}
