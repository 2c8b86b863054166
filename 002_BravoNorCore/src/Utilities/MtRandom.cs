using System;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// A c# port of a Java Mersenne Twister random number generator.
    /// </summary>
    public class MtRandom
    {
        // constants
        private const int N = 624;
        private const int M = 397;
        private const uint K = 0x9908b0dfU;

        private ulong CallCount;
        private ulong SeedValue;
        private readonly ulong[] State = new ulong[N+1];

        public MtRandom() : this((ulong) DateTime.Now.Ticks)
        {
            
        }

        public MtRandom(ulong seed)
        {
            SetSeed(seed);
        }

        public void ResetWithNewSeed(ulong seed)
        {
            SetSeed(seed);
            
        }

        public ulong GetSeed()
        {
            return SeedValue;
        }

        public ulong GetCallCount()
        {
            return CallCount;
        }

        /// <summary>
        /// Hacky restoration of RNG state. Successive tries to call and store internal state in instances
        /// of this class was flaky. By setting the initial seed, and the number of calls that have
        /// been made, you can roll out generating random numbers to set pseudo RNG to be in the same state.
        /// </summary>
        public virtual void SetFromSeedAndCallCount(ulong initialSeed, ulong callCount)
        {
            // Restore what the original seed was.
            SetSeed(initialSeed);

            // SetSeed resets call count to zero before rolling the Mutate function.
            // Only roll out the number of times that the actual game rand was mutated.
            if (callCount > 0)
            {
                var mutatesToRollOut = (callCount-1) / N;
                for (ulong i = 0; i < mutatesToRollOut; ++i)
                {
                    MutateInternalState();
                }
            }

            // Finally, restore call count to what was the original value.
            CallCount = callCount;
        }

        /// <summary>
        /// MtRand uses the 'Tempering' approach to mix up the internal state's bity values.
        /// Will mutate the state when call count is past the stalest part of the state.
        /// </summary>
        private ulong InternalNext()
        {
            ulong location = CallCount % N; //where we are in the array.

            if ((location==0)&&(CallCount>0)) //if we're past the end of the array
            {
                MutateInternalState();
            }

            // Increment call count
            ++CallCount;

            ulong u = State[location]; //get internal state
            ulong tmpy1 = u ^ u >> 11;
            ulong tmpy2 = tmpy1 ^ tmpy1 << 7 & 2636928640UL;
            ulong tmpy3 = tmpy2 ^ tmpy2 << 15 & 4022730752UL;
            return tmpy3 ^ tmpy3 >> 18;
        }

        public virtual int Next()
        {
            return Next(0, int.MaxValue);
        }

        public virtual int Next(int hi)
        {
            return Next(0, hi);
        }

        public virtual int Next(int lo, int hi)
        {
            return Math.Abs((int) InternalNext() % (hi - lo)) + lo;
        }

        private void SetSeed(ulong seed)
        {
            ulong x = (seed | 1UL) & 0xFFFFFFFFU;

            for (int i = N; i >= 0; i--)
            {
                State[i] = (x *= 69069UL) & 0xFFFFFFFFU;
            }

            SeedValue = seed;
            CallCount = 0;
        }

        /// <summary>
        /// Called when the end of the internal state array is reached.
        /// </summary>
        private void MutateInternalState()
        {
            ulong[] arrayToUpdate = State;
            int a = 0;
            ulong[] otherArray = State;
            int b = 2;

            var nextState = State;
            int nextIndex = M;

            ulong u = State[0]; // State[k-1]
            ulong v = State[1]; // State[k]

            int count = N - M + 1;
            while (--count > 0)
            {
                arrayToUpdate[a++] = nextState[nextIndex++] ^ 
                    (MixBits(u, v) >> 1) ^ (LowBit(v) > 0UL ? K : 0U);
                u = v;
                v = otherArray[b++];
            }

            nextState[0] = State[0];
            nextIndex = 0;
            count = M;
            while (--count > 0)
            {
                arrayToUpdate[a++] = nextState[nextIndex++] ^ 
                    (MixBits(u, v) >> 1) ^ (LowBit(v) > 0UL ? K : 0U);
                u = v;
                v = otherArray[b++];
            }

            v = State[0];
            arrayToUpdate[a] = nextState[nextIndex] ^ 
                (MixBits(u, v) >> 1) ^ (LowBit(v) > 0UL ? K : 0U);
        }

        private ulong HiBit(ulong u)
        {
            return u & 0x80000000U;
        }

        private ulong LowBit(ulong u)
        {
            return u & 0x00000001U;
        }

        private ulong LoBits(ulong u)
        {
            return u & 0x7fffffff;
        }

        private ulong MixBits(ulong u, ulong v)
        {
            return HiBit(u) | LoBits(v);
        }
    }
}
