/*
 * True only when Targets is non-null and non-empty.
 */
using BravoNor.Engine.Dtos;

namespace BravoNor.Engine.Extensions
{
    public static class PlayExtensions
    {
        public static bool HasTargets(this Play play)
        {
            return play.Targets != null && play.Targets.Count > 0;
        }
    }
}
