/*
 * Shows full-screen image ads through Unity's immediate-mode GUI. CreateAd releases any loaded
 * previous ad, builds a new private interstitial and starts a coroutine that loads the image named
 * by the payload's "asset" entry before calling back. A payload item id also starts an app store
 * product load. OnGUI draws the current ad while it is showing. A click on the ad passes the
 * payload through the provider delegate, which may show the store view or hand off to
 * HandleAction, and closing the ad in either way reports the click and releases its textures.
 */
using System;
using System.Collections;
using UnityEngine;

namespace LanroNix.DraperClient
{
    /// <summary>
    /// 
    /// This is the current way to get inter-dash behavior in Draper for Unity.
    /// 
    /// </summary>
    public class DraperNativeAdProvider : MonoBehaviour, IAdProvider
   {
		public Texture2D CloseButtonTexture;
		public Color BackgroundColor = Color.white;

        private readonly string AD_TYPE = "draper";

        public string AdType
        {
            get { return AD_TYPE; }
        }

       /// <summary>
       /// Starts as the shared EmptyAd, whose IsLoaded and IsShowing stay false, so CreateAd, OnGUI
       /// and OnDestroy can read these flags without null checks.
       /// </summary>
       private DraperUnityInterstitial CurrentAd;

       public delegate void HandleActionDelegate( Hashtable payload, bool actionNeedsHandling );
       public HandleActionDelegate HandleAction { get; set; }

       public DraperNativeAdProvider() : base()
       {
		   CurrentAd = DraperUnityInterstitial.EmptyAd;

           // When the action needs handling and the payload names a store item, HandleAction is
           // told to act only if ShowProduct returns false. Without an item id it is always told
           // to act, and when no handling is needed it gets false.
           providerHandleActionDelegate = ( payload, actionNeedsHandling, appStoreView )=>
            {
                if(actionNeedsHandling)
                {
					if( payload.ContainsKey("app_store_view_item_id") )
					{
						bool didNotShowAppStore = !appStoreView.ShowProduct();
						HandleAction( payload, didNotShowAppStore );
					}
					else
					{
						HandleAction( payload, true );
					}
                }
                else
                {
                    HandleAction( payload, false );
                }
            };

           // Default handler opens the payload's "action" entry as a URL. Callers can replace it
           // through the public setter.
           HandleAction = (payload, actionNeedsHandling) =>
            {
                if (actionNeedsHandling)
                {
                    Application.OpenURL(payload["action"] as string);
                }
            };
       }

       public delegate void ProviderHandleActionDelegate(Hashtable payload,bool actionNeedsHandling, IAppStoreView appStoreView);
       private ProviderHandleActionDelegate providerHandleActionDelegate;

       public ProviderHandleActionDelegate ProviderActionDelegate
       {
           get
           {
               return providerHandleActionDelegate;
           }
       }

        public void CreateAd(Hashtable Payload, Action<IAd> CreateAdCallback)
        {
            // The previous ad's textures are destroyed before it is replaced. An ad that closed
            // itself already reports IsLoaded false and is skipped.
            if(CurrentAd.IsLoaded)
            {
                CurrentAd.Release();
            }

            CurrentAd = new DraperUnityInterstitial(providerHandleActionDelegate, BackgroundColor, CloseButtonTexture, new AppStoreView());
            
            // The coroutine runs on this MonoBehaviour and calls CreateAdCallback once loading
            // ends, even when the payload is invalid and IsLoaded stays false.
            StartCoroutine(CurrentAd.LoadCoroutine( Payload, CreateAdCallback ));

			// The product load starts right after the coroutine starts, so it runs alongside the
			// image load.
			if(Payload != null && Payload.ContainsKey("app_store_view_item_id"))
			{
				CurrentAd.AppStoreView.LoadProduct(Payload["app_store_view_item_id"] as string);
			}
        }
   
        void OnGUI()
        {
            if(CurrentAd.IsShowing)
            {
                CurrentAd.Render();
            }
        }

        void OnDestroy()
        {
            if(CurrentAd.IsLoaded)
            {
                CurrentAd.Release();
            }
        }

       private class DraperUnityInterstitial : IAd
        {
            private Hashtable payload;

            private bool wasClicked = false;
            private ShowCompletedDelegate showCompletedCallback;

            private ProviderHandleActionDelegate handleActionCallback;

            private Color backgroundColor;
            private Texture2D backgroundTexture;
            private AdImage adImage;
            private Texture2D closeButtonTexture;

            private Texture2D adButtonTexture;
			
			private Texture2D adButtonBackgroundTexture;


            public DraperUnityInterstitial(ProviderHandleActionDelegate handleAction, Color backgroundColor, Texture2D closeButtonTexture, IAppStoreView appStoreView)
            {
                this.backgroundColor = backgroundColor;
                handleActionCallback = handleAction;
                this.closeButtonTexture = closeButtonTexture;

                this.adImage = new AdImage();
               
                AppStoreView = appStoreView;
            }

			/// <summary>
			/// Placeholder with a no-op action delegate, a clear color, and null textures and store
			/// view.
			/// </summary>
			public static readonly DraperUnityInterstitial EmptyAd = new DraperUnityInterstitial(
				(payload, actionNeedsHandling, appStoreView)=> { },
				Color.clear,
				null,
                null
				);

            public bool HasReward
            {
                get {return false;}
            }

			void Awake()
			{
				adButtonBackgroundTexture = new Texture2D(1,1);
				adButtonBackgroundTexture.SetPixel(1,1,Color.clear);
				adButtonBackgroundTexture.Apply();
			}

			/// <summary>
			/// The payload is kept only when it has an "asset" entry. The yield waits for
			/// adImage.Load, and the UI textures are made before IsLoaded turns true.
			/// </summary>
			public IEnumerator LoadCoroutine(Hashtable Payload, Action<IAd> createAdCallback)
			{
				if (Payload != null && Payload.ContainsKey ("asset"))
				{
					payload = Payload;

					yield return adImage.Load(Payload["asset"] as string);
					
					// Finished loading, not create UI
					this.CreateUITextures();

					IsLoaded = true;
				}
				else
				{
					Debug.LogWarning("Invalid Draper ad: payload was empty or did not contain an asset");
					IsLoaded = false;
				}
				createAdCallback(this);
			}

			protected void CreateUITextures()
			{
				backgroundTexture = new Texture2D(1,1);
				backgroundTexture.SetPixel (1, 1, backgroundColor);
				backgroundTexture.Apply();

				adButtonTexture = new Texture2D(1,1);
				adButtonTexture.SetPixel (1, 1, Color.clear);
				adButtonTexture.Apply();
			}
    
			/// <summary>
			/// Clears IsLoaded first, so later checks in CreateAd and OnDestroy skip this ad.
			/// </summary>
			public void Release()
			{
				IsLoaded = false;

				UnityEngine.Object.Destroy(backgroundTexture);
				UnityEngine.Object.Destroy(adImage.GetTexture());
				UnityEngine.Object.Destroy(adButtonBackgroundTexture);
				UnityEngine.Object.Destroy(adButtonTexture);

			}

            public IAppStoreView AppStoreView { get; set; }


            public bool IsLoaded { get; protected set; }

           	public bool IsShowing { get; protected set; }

           	/// <summary>
           	/// The callback is stored here and invoked by Close.
           	/// </summary>
           	public void Show(ShowCompletedDelegate ShowCompleted)
            {
                this.showCompletedCallback = ShowCompleted;

                IsShowing = true;
            }

           	/// <summary>
           	/// IsShowing is cleared before anything else so OnGUI stops rendering this ad. The
           	/// callback then receives wasClicked, and the textures are released last.
           	/// </summary>
           	public void Close()
			{
				IsShowing = false;
               
				showCompletedCallback(wasClicked);
       
				this.Release();
			}

			/// <summary>
			/// The ad rect covers the whole screen, so the close button sits inside the area of the
			/// ad button.
			/// </summary>
			public void Render()
			{
				// render on top of everything
				GUI.depth = -10;
                          
				DrawBackground();
				Rect adRect = new Rect(0, 0, Screen.width,Screen.height);

				DrawAdImage(adRect, adImage.GetTexture());

				// if x pressed...
				if (CloseButton(adRect))
				{
					Close();
				}

				// else if the ad was pressed...
				if (AdButton(adRect))
				{
					//handle the ad action
					wasClicked = true;

					// Passing true makes the provider delegate either try the store view or hand
					// the payload to HandleAction.
					handleActionCallback(payload, true, this.AppStoreView);

					//close
					Close();
				}
			}

			protected void DrawBackground()
			{
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),backgroundTexture);
			}

			/// <summary>
			/// Scales the texture to the container's width and then shrinks it if it is too tall,
			/// keeping its aspect ratio, and centers the result. For a 1920x1080 screen and a
			/// 1000x800 image, the height becomes 1536 at width 1920, then the size becomes
			/// 1350x1080 at x 285, y 0.
			/// </summary>
			protected void DrawAdImage(Rect container, Texture2D adTexture)
			{
				//determine a size that's completely contained in the UIImage
				Rect drawLocation = new Rect(0,0,adTexture.width,adTexture.height);

				//fit width then height
				if(drawLocation.width != container.width)
				{
					drawLocation.height *= container.width/drawLocation.width;
					drawLocation.width = container.width;
				}

				if(drawLocation.height > container.height)
				{
					drawLocation.width *= container.height/drawLocation.height;
					drawLocation.height = container.height;
				}

				//center and align with the bounds
				drawLocation.x = container.x + (container.width/2f - drawLocation.width/2f);
				drawLocation.y = container.y + (container.height/2f - drawLocation.height/2f);
				
				GUI.DrawTexture(drawLocation,adTexture);
			}

			protected bool CloseButton(Rect container)
			{
				// The button side is 5% of the container diagonal plus 5 pixels, placed at the top
				// right. For 1920x1080, the diagonal is about 2202.9, which gives a square of
				// about 115.1 pixels.
				float containerDiag = Mathf.Sqrt(Mathf.Pow(container.width,2) + Mathf.Pow(container.height,2));
				int canvasGap = 5;
				Rect closeRect = new Rect(0,0,containerDiag*0.05f + canvasGap,containerDiag*0.05f + canvasGap);

				//align
				closeRect.x = container.x + container.width - closeRect.width;
				closeRect.y = container.y;

				return GUI.Button(closeRect, closeButtonTexture, GUIStyle.none);
			}
			
			protected bool AdButton(Rect container)
			{
                // An invisible full-screen button, because GUIStyle.none draws no frame.
                return GUI.Button(container, adButtonBackgroundTexture, GUIStyle.none);
			}
       }
   }
}
