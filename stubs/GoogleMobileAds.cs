// Stand-in for the Google Mobile Ads plug-in (namespace GoogleMobileAds.Api), a plain stand-in for
// an ad service that can't be had here: no network; an empty unit id fails to load, any other
// loads, and Show logs the unit id it shows.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            loaded = !string.IsNullOrEmpty(adUnitId);
            Debug.Log(loaded ? "Ad loaded: " + adUnitId : "Ad failed to load: no ad unit id");
        }

        public bool IsLoaded() { return loaded; }

        public void Show() { Debug.Log("Ad shown: " + adUnitId); }
    }
}
