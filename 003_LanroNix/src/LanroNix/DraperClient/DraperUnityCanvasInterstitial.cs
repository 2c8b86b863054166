/*
 * Unity UI component that shows a downloaded ad image full-screen and reports the outcome. The
 * provider must call Init before LoadCoroutine, which downloads the payload's asset, sets the
 * aspect ratio fitter and the raw image, then hands itself to the creation callback. Show
 * activates the object; Close or HandleClicked deactivates it, calls the show-completed callback
 * with the click flag and releases it.
 */
using System;
using System.Collections;

using UnityEngine;
using UnityEngine.UI;

namespace LanroNix.DraperClient
{
public class DraperUnityCanvasInterstitial : MonoBehaviour, LanroNix.DraperClient.IAd
{
    /// <summary>
    /// Scene references assigned in the prefab, which Init and LoadCoroutine write to.
    /// </summary>
    public Image background;
    public Image closeButton;
    public RawImage adRawImage;
    public RectTransform adRectTransform;
    private Hashtable payload;
    /// <summary>
    /// Stays false unless HandleClicked runs before Close.
    /// </summary>
    private bool wasClicked = false;
    private LanroNix.DraperClient.ShowCompletedDelegate showCompletedCallback;
    private LanroNix.DraperClient.DraperNativeCanvasAdProvider.ProviderHandleActionDelegate handleActionCallback;
    private LanroNix.DraperClient.AdImage adImage;

    /// <summary>
    /// Set only by LoadCoroutine and Release.
    /// </summary>
    public bool IsLoaded { get; protected set; }
    public bool HasReward { get { return false; } }
    public bool IsShowing { get; protected set; }
    public LanroNix.DraperClient.IAppStoreView AppStoreView { get; set;}


    public DraperUnityCanvasInterstitial()
    {}

    public void Init(LanroNix.DraperClient.DraperNativeCanvasAdProvider.ProviderHandleActionDelegate handleAction, Color backgroundColor, Sprite closeButtonSprite, LanroNix.DraperClient.IAppStoreView appStoreView)

    {
        background.color = backgroundColor;
        handleActionCallback = handleAction;
        closeButton.sprite = closeButtonSprite;
        adImage = new LanroNix.DraperClient.AdImage();
        this.AppStoreView = appStoreView;
    }
    
    public IEnumerator LoadCoroutine(Hashtable payload, Action<LanroNix.DraperClient.IAd> createAdCallback)
    {
        if(null != payload && payload.ContainsKey("asset"))
        {
            this.payload = payload;
            yield return adImage.Load(payload["asset"] as string);
            Texture2D adTexture = adImage.GetTexture();
            
            if(null != adRectTransform)
            {
                AspectRatioFitter arf = adRectTransform.GetComponent<AspectRatioFitter>();
                if(null != arf)
                {
                    // Example: a 1024 by 768 texture gives an aspect ratio of about 1.333.
                    arf.aspectRatio = (float)adTexture.width / (float)adTexture.height;
                }
            }

            if(null != adRawImage)
            {
                adRawImage.texture = adTexture;
                
                IsLoaded = true;
            }
            else
            {
                Debug.LogError("DraperUnityCanvasInterstitial.adRawImage was null. Cannot show ad");
                IsLoaded = false;
            }
        }
        else
        {
            Debug.LogWarning("Invalid Draper ad: payload was empty or did not contain an asset");
            IsLoaded = false;
        }

        // The callback runs even when loading failed, so callers must check IsLoaded.
        createAdCallback.Invoke(this);
    }
    
    public void Release()
    {
        IsLoaded = false;
        Texture2D.Destroy(adImage.GetTexture());
        // Destroys the whole GameObject, so the ad cannot be shown again after release.
        Destroy(gameObject);
    }

    public void Show(LanroNix.DraperClient.ShowCompletedDelegate showCompleted)
    {
        this.showCompletedCallback = showCompleted;
        IsShowing = true;
        this.gameObject.SetActive(true);
    }

    public void Close()
    {
        this.gameObject.SetActive(false);
        IsShowing = false;
        // Show must run first so that this callback is set.
        showCompletedCallback(this.wasClicked);
        Release();
    }

    public void HandleClicked()
    {
        this.wasClicked = true;
        // Passes true so the provider tries the store view first and otherwise opens the action
        // URL.
        handleActionCallback(payload, true, this.AppStoreView);
        Close();
    }
}
}
