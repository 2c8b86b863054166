/*
 * Ad and store-page contracts: a provider builds an IAd from a Hashtable payload through a
 * callback; the ad reports load and reward state and whether it was clicked; store views load,
 * then show, a product.
 */
using System;
using System.Collections;

namespace LanroNix.DraperClient
{
    public interface IAd
    {
        void Show(ShowCompletedDelegate ShowCompleted);

        bool IsLoaded { get; }

        bool HasReward { get; }
    }

    public interface IAdProvider
    {
        string AdType { get; }

        void CreateAd(Hashtable Payload, Action<IAd> CreateAdCallback);
    }

    public delegate void ShowCompletedDelegate(bool WasClicked);

    public interface IAppStoreView
    {
        void LoadProduct(string itemIdentifier);

        bool ShowProduct();
    }
}
