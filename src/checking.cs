/*
 * Gives buttons or events parameterless methods that forward to the AdvertisementManager
 * singleton, which shows a video ad or shows or hides MAINMENU banners and interstitials.
 */
using UnityEngine;

public class checking : MonoBehaviour {

	public AdvertisementManager admn;
	// Use this for initialization
	void Start () {
	}

	public void showVideoAd()
	{
		AdvertisementManager._instance.showVideoAD ();
	}

	public void showInterstitial()
	{
		// With only one interstitial configured, the manager shows it whatever its type.
		AdvertisementManager._instance.GetComponent<AdvertisementManager> ().showInterstitialAD (AdvertisementManager.admobAds.adType.MAINMENU);
	}

	public void showbanner()
	{
        AdvertisementManager._instance.showBannerAd(AdvertisementManager.admobAds.adType.MAINMENU);
    }

    public void hideBanner()
    {
        AdvertisementManager._instance.hideBannerAD(AdvertisementManager.admobAds.adType.MAINMENU);
    }

    // Update is called once per frame
    void Update () {
	
	}
}
