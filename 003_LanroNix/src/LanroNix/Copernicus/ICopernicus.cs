/*
 * Metrics sender contract taking a type string and Hashtable payload, with Update and Close, plus
 * an IThrottle provider.
 */
using System.Collections;
using AOT;
using Lanronix.Copernicus;
using LanroNix.Utilities;

namespace Lanronix.Copernicus
{
    public interface ICopernicus
    {
        void SendMetric(string inMetricsType, Hashtable inPayload);
        void Update();
        void Close();
    }

    public interface IThrottleProvider
    {
        IThrottle GetThrottle();
    }
}
