/*
 * Meets the async string interface synchronously: the callback runs before GetString returns,
 * always with success true and the string given at construction. The counting subclass also
 * records how many times GetString has been called.
 */
using BravoNor.Core.Annotations;

namespace BravoNor.Core.Utilities
{
    public class ImmediateAsyncStringGetter : AsyncStringGetter
    {
        private readonly string Result;

        [UsedImplicitly]
        public ImmediateAsyncStringGetter(string result)
        {
            Result = result;
        }

        public virtual void GetString(System.Action<bool, string> onCompletion)
        {
            onCompletion(true, Result);
        }
    }

    public class CountingImmediateAsyncStringGetter : ImmediateAsyncStringGetter
    {
        public int Counter { get; private set; }

        public CountingImmediateAsyncStringGetter(string result) : base(result) { }

        public override void GetString(System.Action<bool, string> onCompletion)
        {
            // The count is raised before forwarding, so it is already updated when the callback
            // runs.
            ++Counter;
            base.GetString(onCompletion);
        }
    }
}
