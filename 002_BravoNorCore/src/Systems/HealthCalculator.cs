/*
 * Computes an integer health value from the component passed in.
 */
using BravoNor.Engine;

namespace BravoNor.Core
{
    public interface HealthCalculator
    {
        int CalculateHealth(Component healthComponent);
    }
}
