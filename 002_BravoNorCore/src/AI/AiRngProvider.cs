/*
 * Supplies an unsigned 64-bit seed for the AI's random number generation.
 */
namespace BravoNor.Core.AI
{
    public interface AiRngProvider
    {
        ulong GetSeed();
    }
}
