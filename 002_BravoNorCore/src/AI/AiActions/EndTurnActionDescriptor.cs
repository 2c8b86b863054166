/*
 * Declares a settable player id carried by end-turn action descriptors.
 */
namespace BravoNor.Core.AI.AiActions
{
    public interface EndTurnActionDescriptor
    {
        int PlayerId { get; set; }
    }
}
