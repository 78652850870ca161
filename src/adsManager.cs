/*
 * Chooses the interstitial ad unit ID and loads and shows interstitial ads through the Google
 * Mobile Ads API. On Android and iOS, Start sets a built-in ID for the platform and also sends a
 * request to a remote JSON config. When that config arrives with a non-"0" status, its "admob_id"
 * replaces the built-in ID. In the editors the ID stays empty and no request is made. requestIntAd
 * must run before showIntAd has anything to show.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
public class adsManager : MonoBehaviour {
 
    private InterstitialAd interstitial;
    string INTERSTITIAL_ID = string.Empty;
  
	void Start () {
        // The coroutine started here yields on the download before doing anything, so the platform
        // defaults assigned below are always in place before a downloaded ID can overwrite them.
        getadid();

        if (Application.platform == RuntimePlatform.Android)
        {

            INTERSTITIAL_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/ANDROID_INTERSTITIAL_ID";
        }
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            
            INTERSTITIAL_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/IOS_INTERSTITIAL_ID";
        }
        if (Application.platform == RuntimePlatform.OSXEditor)
        {
            INTERSTITIAL_ID = string.Empty;
        }

        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            INTERSTITIAL_ID = string.Empty;
        }
    }


    void getadid()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            WWW adConfigRequest = new WWW("http://adconfig.example/export/oyun_adscode?device=android");
            StartCoroutine(getadidnume2(adConfigRequest));
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            WWW adConfigRequest = new WWW("http://adconfig.example/export/oyun_adscode?device=ios");
            StartCoroutine(getadidnume2(adConfigRequest));
        }
    }

    /// <summary>
    /// Does nothing when the response is not a JSON object, which leaves the ID chosen in Start.
    /// </summary>
    IEnumerator getadidnume2(WWW www)
    {
        yield return www;
        LitJson.JsonData adConfig = LitJson.JsonMapper.ToObject(www.text);

        if (adConfig.IsObject)
        {
            // A status of "0" keeps the built-in per-platform ID. Any other status takes
            // "admob_id" from the response.
            if (adConfig["status"].ToString() == "0")
            {
                print("ads yok");
               
                if (Application.platform == RuntimePlatform.Android)
                {

                    INTERSTITIAL_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/ANDROID_INTERSTITIAL_ID";
                }
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {

                    INTERSTITIAL_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/IOS_INTERSTITIAL_ID";
                }
                if (Application.platform == RuntimePlatform.OSXEditor)
                {
                    INTERSTITIAL_ID = string.Empty;
                }
            }
            else
            {
                print(adConfig["admob_id"].ToString());
                INTERSTITIAL_ID = adConfig["admob_id"].ToString();
            }

        }
    }

    /// <summary>
    /// Each call creates a new InterstitialAd and replaces the previous one, so showIntAd always
    /// refers to the latest request.
    /// </summary>
    public void requestIntAd()
    {
        interstitial = new InterstitialAd(INTERSTITIAL_ID);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);

        UnityEngine.Debug.Log("Ad Requested - User");
    }

    public void showIntAd()
    {
        // Before requestIntAd has ever run there is no ad to show.
        if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
            
        }
        // Logged whether or not an ad was actually shown.
        UnityEngine.Debug.Log("Ad Showd - User");
    }


}
