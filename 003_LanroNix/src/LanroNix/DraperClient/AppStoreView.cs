/*
 * Wraps an optional platform handle for an in-app store product page, falling back to logging or a
 * false result when no handle exists.
 */
using UnityEngine;

namespace LanroNix.DraperClient
{
    public class AppStoreView : IAppStoreView
    {
        private AppStoreViewHandle handle;
        
        public AppStoreView() 
        {
            handle = DraperAppStoreViewCreate();
        }

        private static AppStoreViewHandle DraperAppStoreViewCreate()
        {
            // Returns null as written, so every AppStoreView here takes the no-handle branches.
            return null;
        }

        public void LoadProduct(string itemIdentifier)
        {
            if(null != handle)
            {
                handle.LoadProduct(itemIdentifier);
            }
            else
            {
                Debug.Log("Draper App Store View not supported on this platform. Will not load product with id " + itemIdentifier);
            }
        }

        public bool ShowProduct()
        {
            if(null != handle)
            {
                return handle.ShowProduct();
            }
            else
            {
                // False tells callers the store view could not be shown, so the provider falls
                // back to opening the action URL.
                return false;
            }
        }
    }
}
