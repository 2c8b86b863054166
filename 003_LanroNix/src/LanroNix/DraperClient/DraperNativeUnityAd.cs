/*
 * Represents an ad whose JSON payload string is decoded to find an image asset and an optional
 * store product id, with tracking inherited from TrackAd. LoadCoroutine starts the store product
 * load, waits for the image download, records whether it succeeded, then calls the callback with
 * this ad.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

namespace LanroNix.DraperClient
{
    public class DraperNativeUnityAd : TrackAd
    {
        private AdImage adImage;
        private string payload;
        private bool isLoaded;
        private IAppStoreView appStoreView;

        public DraperNativeUnityAd(BravoNor.Multiplayer.Networking.IHttp Http, string Payload, string viewTrackUrl, string clickTrackUrl, IAppStoreView appStoreView = null, string installTrackUrl = null)
        {
            this.clickTrackUrl = clickTrackUrl;
            this.viewTrackUrl = viewTrackUrl;
            this.http = Http;
            adImage = new AdImage();
            payload = Payload;
            this.appStoreView = appStoreView;
            this.installTrackUrl = installTrackUrl;
        }
        
        /// <summary>
        /// Posts click and install tracking, then returns true when the caller should still handle
        /// the action itself, that is when there is no store view or showing the product fails.
        /// </summary>
        public bool HandleAction()
        {
            this.TrackClick();
            this.TrackInstall();
            return appStoreView == null || !appStoreView.ShowProduct();
        }

        public string GetPayload()
        {
            return payload;
        }

        public Hashtable GetHashtablePayload()
        {
            // Decodes the JSON again on every call; the result is null if the decoded value is not
            // a Hashtable.
            return LanroNix.Utilities.JSON.JsonDecode(payload) as Hashtable;
        }

        public void Release()
        {
            UnityEngine.Texture2D.Destroy(adImage.GetTexture());
        }

        public Texture2D GetTexture()
        {
            return adImage.GetTexture();
        }

        public System.Collections.IEnumerator LoadCoroutine(Action<DraperNativeUnityAd> loadCallback)
        {
            Debug.Log("Payload:" + payload);
            
            // Checks the raw JSON text for the key before decoding it.
            if(appStoreView != null && payload.Contains("app_store_view_item_id"))
            {
                appStoreView.LoadProduct(GetHashtablePayload()["app_store_view_item_id"] as string);
            }

            yield return adImage.Load(GetHashtablePayload()["asset"] as string);
            // isLoaded is false if the download reported an error.
            isLoaded = adImage.IsLoaded();
            loadCallback.Invoke(this);
        }

        public override bool IsLoaded
        {
            get
            {
                return isLoaded;
            }
        }
    }
}
