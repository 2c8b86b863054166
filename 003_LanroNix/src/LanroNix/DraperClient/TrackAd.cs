/*
 * Decorates another ad with HTTP tracking: Show posts a view hit, then shows the wrapped ad, posts
 * a click hit only if the wrapped ad reports a click, and passes the result on. Responses to every
 * tracking request are ignored.
 */
using UnityEngine;

namespace LanroNix.DraperClient
{
    public class TrackAd : IAd
    {
        protected IAd adToWrap;
        protected BravoNor.Multiplayer.Networking.IHttp http;
        protected string viewTrackUrl;
        protected string clickTrackUrl;
        public string installTrackUrl { get; protected set;}

        /// <summary>
        /// Leaves the wrapped ad and http unset, so subclasses that use it assign those fields
        /// themselves.
        /// </summary>
        public TrackAd()
        {}

        public TrackAd(IAd AdToWrap, BravoNor.Multiplayer.Networking.IHttp Http, string ViewTrackUrl, string ClickTrackUrl, string InstallTrackUrl)
        {
            this.clickTrackUrl = ClickTrackUrl;
            this.viewTrackUrl = ViewTrackUrl;
            this.installTrackUrl = InstallTrackUrl;
            this.http = Http;
            this.adToWrap = AdToWrap;
        }

        protected void TrackClick()
        {
            
            // Posts a single-space body and discards the status and response.
            http.Post(clickTrackUrl, " ", delegate(int status, string body){});
        }

        public void TrackView()
        {
            http.Post(viewTrackUrl, " ", delegate(int status, string body){});
        }

        public void TrackInstall()
        {
            // A null result means there is no install URL or tracking is disabled, and then no
            // request is sent.
            string trackInstallUrl = AdvertisingSupport.FormatInstallTrackUrl(installTrackUrl);
            if(null != trackInstallUrl)
            {
                http.Get(trackInstallUrl, (int status, string body) => { });
                Debug.Log("Sending track install url: " + trackInstallUrl);
            }
        }

        public virtual void Show(ShowCompletedDelegate ShowCompleted)
        {
            this.TrackView();
            ShowCompletedDelegate callback = (WasClicked) =>
            {
            
                if (WasClicked)
                {
                    TrackClick();
                }
                ShowCompleted(WasClicked);
            };

            adToWrap.Show(callback);
        }

        /// <summary>
        /// Subclasses with no wrapped ad override this, as DraperNativeUnityAd does.
        /// </summary>
        public virtual bool IsLoaded
        { 
            get
            {
                return adToWrap.IsLoaded;
            }
        }

        public bool HasReward { get { return false; } }
    }
}
