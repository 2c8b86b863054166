/*
 * Computes a float value for a card entity held in hand.
 */
using BravoNor.Engine;

namespace BravoNor.Core.AI
{
    public interface CardInHandValueCalculator
    {
        float GetValueForCardInHand(
            Entity cardEntity
        );
    }
}
