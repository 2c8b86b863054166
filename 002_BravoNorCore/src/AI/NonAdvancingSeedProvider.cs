using BravoNor.Core.Utilities;

namespace BravoNor.Core.AI
{
	/// <summary>
	/// This is used to provider a seed for me Mersenne Twister PRNG, in a way that does not break any of the 
	/// properties of MT, namely that sequences need to be as long as possible without repeating, and must still
	/// appear random.
	///
	/// It does not advance the rng call count. Doing it any other way would break those properties.
	/// </summary>
	public class NonAdvancingSeedProvider : AiRngProvider
	{
		[Inject]
		public MtRandom Rando { private get; set; }
		
		public ulong GetSeed()
		{
			// Get the seed value, not advancing the leapCount
			ulong seed = Rando.GetSeed();
			ulong leapCount = Rando.GetCallCount();
			int seedValue = Rando.Next();
			Rando.SetFromSeedAndCallCount(seed, leapCount);
			return (ulong)seedValue;
		}
	}
}
