/*
 * Holds name, description and narrative strings for the pre-game step.
 */
namespace BravoNor.Core.Data
{
    [ExcludeFromCodeCoverage]
    public class PreGameConfig
    {
        public string Name;
        public string Description;
        public string Narrative;
    }
}
