using System.Collections.Generic;

namespace BravoNor.Engine
{
    // Values of an effect keyed by (int)EffectValue; a missing key reads as 0.
    public class EffectData : Dictionary<int, int>
    {
        public int GetValue(int key)
        {
            int value;
            TryGetValue(key, out value);
            return value;
        }

        public void SetValue(int key, int value)
        {
            this[key] = value;
        }

        // Replaces the values with the other's.
        public void CopyFrom(EffectData other)
        {
            Clear();
            foreach (KeyValuePair<int, int> pair in other)
            {
                this[pair.Key] = pair.Value;
            }
        }
    }
}
