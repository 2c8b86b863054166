/*
 * Throttle contract returning a double sampling value per key, with an initialization check.
 */
namespace LanroNix.Utilities
{
    public interface IThrottle
    {
        bool IsInitialized();

        double GetSamplingValueFor(string key);
    }
}
