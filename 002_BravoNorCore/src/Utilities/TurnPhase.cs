/*
 * Pairs a turn number with a flag that marks whether the phase is the surprise phase.
 */
namespace BravoNor.Core.Utilities
{
	public struct TurnPhase
	{
		public int TurnNumber;
		public bool IsSurprisePhase;
	}
}
