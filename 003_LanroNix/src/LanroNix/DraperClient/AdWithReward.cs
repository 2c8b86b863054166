/*
 * Wraps another ad with view tracking and carries reward data and a claim token taken from the
 * payload. Show posts the view tracking request, then hands display to the wrapped ad and passes
 * its click flag through unchanged.
 */
using System.Collections;

using UnityEngine;

namespace LanroNix.DraperClient
{
    public class AdWithReward : TrackAd
    {
        private Hashtable reward;
        private string claimToken;

        public AdWithReward(IAd AdToWrap, BravoNor.Multiplayer.Networking.IHttp Http, string ViewTrackUrl, string ClickTrackUrl, string InstallTrackUrl, Hashtable Payload)
        {
            this.clickTrackUrl = ClickTrackUrl;
            this.viewTrackUrl = ViewTrackUrl;
            this.installTrackUrl = InstallTrackUrl;
            this.http = Http;
            this.adToWrap = AdToWrap;
            // A missing key, or a value of another type, leaves claimToken or reward null;
            // HasReward then reports false.
            claimToken = Payload["claim_token"] as string;
            reward = Payload["reward"] as Hashtable;
        }

        public Hashtable GetReward()
        {
            return reward;
        }

        public bool HasReward
        {
            get
            {
                return (reward != null);
            }
        }

        public override void Show(ShowCompletedDelegate ShowCompleted)
        {
            this.TrackView();
            Debug.Log("ad with reward show");
            // Unlike TrackAd.Show, this callback posts no click tracking.
            ShowCompletedDelegate callback = (WasClicked) =>
            {
                ShowCompleted(WasClicked);
            };

            adToWrap.Show(callback);
        }
    }
}
