// Stand-ins for SDK types that 003 only names (replaces the Swrve, Google Mobile Ads and TouchScript SDKs and
// Unity's AOT attribute): empty types, since no code in the project calls into them.
using System;

namespace AOT
{
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }
}

namespace Swrve.Messaging
{
    public class SwrveMessageFormat
    {
    }

    public class SwrveButton
    {
    }

    public class SwrveMessage
    {
    }
}

namespace Swrve.REST
{
    public class RESTResponse
    {
    }
}

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
    }

    public class AdRequest
    {
    }
}

namespace TouchScript
{
    public interface ITouch
    {
    }
}

namespace TouchScript.Gestures
{
    public class Gesture
    {
    }
}
