/*
 * Enumerates three multiplier contexts, and Default is zero, so it is the enum's default value.
 */
namespace BravoNor.Core.Systems.Utilities
{
	public enum MultiplierContext
	{
		Default,
		Attack,
		Health,
	}
}
