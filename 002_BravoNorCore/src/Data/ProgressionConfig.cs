/*
 * Holds one progression: an id defaulting to -1, ordered node ids, map and title strings, and a
 * NextProgression string.
 */
using System.Collections.Generic;

namespace BravoNor.Core.Data
{
    [ExcludeFromCodeCoverage]
    public sealed class ProgressionConfig
    {
        public int Id = -1;
        public readonly List<string> NodeIds = new List<string>();
        public string MapPrefabName = string.Empty;
        public string TitleKey = string.Empty;
        public string NextProgression;
    }
}
