/*
 * Provider that answers every CreateAd at once with a shared ad that is never loaded and completes
 * immediately as not clicked.
 */
using System;
using System.Collections;

namespace LanroNix.DraperClient
{
    public class NullAdProvider : IAdProvider
    {
        public static NullAdProvider Instance = new NullAdProvider();
        public string AdType { get { return "null"; } }

        public void CreateAd(Hashtable Payload, Action<IAd> CreateAdCallback)
        {
            CreateAdCallback(NullAd.Instance);
        }

        /// <summary>
        /// The protected constructor keeps other callers on the shared Instance.
        /// </summary>
        protected NullAdProvider()
        {
        }

        private class NullAd : IAd
        {
            public static NullAd Instance = new NullAd();

            public void Show(ShowCompletedDelegate ShowCompleted)
            {
                // Reports completion synchronously, so the caller's follow-up runs before Show
                // returns.
                ShowCompleted(false);
            }

            public bool IsLoaded { get { return false; } }
            public bool HasReward { get { return false; } }

            protected NullAd()
            {
            }
        }
    }
}
