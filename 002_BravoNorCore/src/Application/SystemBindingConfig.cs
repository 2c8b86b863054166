namespace BravoNor.Core.Application
{
    // Groups together different system configuration options to reduce method signature bloat.
    // Commands that require different system bindings should pass in an instance of this
    // struct to drive different bindings.
    public struct SystemBindingConfig
    {
        public bool SwapDrawCardSystem;
        public bool SwapHeroBlockingSystem;
        public bool AddEndOfTurnBlockingSystem;
        public bool StripUnknownCards;
        public ulong RngSeed;
    }
}
