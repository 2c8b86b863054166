/*
 * Unity component that builds canvas interstitial ads from a prefab and routes their click
 * actions. CreateAd creates the prefab under this object, releases any previous ad, sets up the
 * new one with the provider's action delegate and a fresh AppStoreView, then starts its load
 * coroutine. On a click, the provider delegate checks whether the store view could be shown and
 * forwards to HandleAction, which opens the payload's action URL only when handling is still
 * needed.
 */
using System;
using System.Collections;

using UnityEngine;
using UnityEngine.Serialization;

namespace LanroNix.DraperClient
{
    public class DraperNativeCanvasAdProvider : MonoBehaviour, IAdProvider
    {
        private const string AD_TYPE = "draper";

        public delegate void HandleActionDelegate(Hashtable payload, bool actionNeedsHandling);
        public delegate void ProviderHandleActionDelegate(Hashtable payload, bool actionNeedsHandling, IAppStoreView appStoreView);

        /// <summary>
        /// FormerlySerializedAs keeps values that were serialized under the old field name when the
        /// component is loaded.
        /// </summary>
        [FormerlySerializedAs("BackgroundImage")]
        public Sprite CloseButton;
        public Color BackgroundColor = Color.black;
        public GameObject AdPrefab;
        
        /// <summary>
        /// Holds the most recent ad so it can be released on the next CreateAd or when this
        /// component is destroyed.
        /// </summary>
        private DraperUnityCanvasInterstitial CurrentAd;
        private ProviderHandleActionDelegate providerHandleActionDelegate;

        public string AdType { get { return AD_TYPE; } }

        public HandleActionDelegate HandleAction { get; set; }

        public ProviderHandleActionDelegate ProviderActionDelegate
        {
            get
            {
                return providerHandleActionDelegate;
            }
        }

        public DraperNativeCanvasAdProvider()
        {
            // Example: a click whose payload has app_store_view_item_id and whose ShowProduct
            // returns true passes false to HandleAction, so no URL opens; if ShowProduct returns
            // false, the URL opens instead.
            this.providerHandleActionDelegate = delegate(Hashtable payload, bool actionNeedsHandling, IAppStoreView appStoreView)
            {
                if (actionNeedsHandling)
                {
                    if (payload.ContainsKey("app_store_view_item_id"))
                    {
                        bool appStoreViewUnsuccessful = !appStoreView.ShowProduct();
                        // If App Store View is unsuccessful  as was not installed or is unavailable, fallback to openUrl this time around.
                        HandleAction(payload, appStoreViewUnsuccessful);
                    }
                    else
                    {
                        HandleAction(payload, true);
                    }
                }
                else
                {
                    HandleAction(payload, false);
                }
            };
            
            // This default can be replaced through the public setter; it opens the payload's
            // action string only when actionNeedsHandling is true.
            this.HandleAction = delegate(Hashtable payload, bool actionNeedsHandling)
            {
                if (actionNeedsHandling)
                {
                    Application.OpenURL(payload["action"] as string);
                }
            };
        }
        
        public void CreateAd(Hashtable Payload, Action<IAd> CreateAdCallback)
        {
            GameObject adInstance = Instantiate(AdPrefab);
            adInstance.gameObject.transform.SetParent(transform, false);

            // Releasing destroys the old ad's texture and its GameObject.
            if (null != CurrentAd)
            {
                CurrentAd.Release();
            }

            CurrentAd = adInstance.GetComponent<DraperUnityCanvasInterstitial>();
            
            CurrentAd.Init(this.providerHandleActionDelegate,
                           BackgroundColor,
                           CloseButton, 
                           new AppStoreView()
                          );

            StartCoroutine(CurrentAd.LoadCoroutine(Payload, CreateAdCallback));
            // The store product starts loading while the image download is still pending, because
            // the coroutine has already yielded on it.
            if(Payload.ContainsKey("app_store_view_item_id"))
            {
                CurrentAd.AppStoreView.LoadProduct(Payload["app_store_view_item_id"] as string);    
            }
        }

        /// <summary>
        /// Unity calls this when the provider is destroyed, freeing the remaining ad's texture and
        /// object.
        /// </summary>
        void OnDestroy()
        {
            if (null != CurrentAd)
            {
                CurrentAd.Release();
            }
        }
    }
}
