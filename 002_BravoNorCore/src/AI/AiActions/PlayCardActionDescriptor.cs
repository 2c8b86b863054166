/*
 * Declares a settable Play value carried by play-card action descriptors.
 */
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.AI.AiActions
{
    public interface PlayCardActionDescriptor
    {
        Play Play { get; set; }
    }
}
