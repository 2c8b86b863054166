using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Encapsulates the event arguments carried by <c>AdFailedToLoad</c> event. Defines the reason
    /// the ad failed to load.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Description of the error that occured.
        /// </summary>
        public string Message { get; set; }
    }
}
