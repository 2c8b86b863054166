using System.Collections.Generic;

namespace BravoNor.Engine
{
    // The pending effects, in groups; the front effect is the one being (or next to be) processed.
    public interface EffectCollection : DeepCopyable
    {
        void AddGroup(params Effect[] effects);
        void AddGroup(IEnumerable<Effect> effects);
        void AddToCurrentGroup(params Effect[] effects);
        void AddToCurrentGroup(IEnumerable<Effect> effects);
        void AddAfterCurrentGroup(params Effect[] effects);
        void AddAfterCurrentGroup(IEnumerable<Effect> effects);
        void InterruptQueue(Effect effect);
        Effect Peek();
        bool ShiftWillChangeGroup();
        void Shift();
        bool IsEmpty();
        void Reset();
    }
}
