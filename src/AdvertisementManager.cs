using System;
using System.Collections.Generic;
using System.Collections;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Advertisements;

public class AdvertisementManager : MonoBehaviour
{ 
	public static AdvertisementManager _instance;

	//ad classes
	[SerializeField]
	public unityVideoAds videoAD;
	public admobBanners[] bannerADS;
	public admobInterstitials[] interstitials;

    bool IsAdsFree;


	private void Awake ()
	{
        //declare
        if(_instance == null)
        {
            _instance = this;
        }else if (_instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        DontDestroyOnLoad(this.gameObject);
      

		//load adds through edit time var
		videoAD.loadVideoAD ();

        int adp = PlayerPrefs.GetInt("AdvertisementManager_IsAdsFree", 0);
        if(adp == 0)
        {
            IsAdsFree = false;
        }else
        {
            IsAdsFree = true;
        }

        if (!IsAdsFree)
        {
            //load other ads 
            foreach (admobAds ad in bannerADS)
            {
                ad.requestAd();

            }
            foreach (admobAds ad in interstitials)
            {
                ad.requestAd();
            }
        }


    }
	 void Start(){
		
	}

	void Update(){
		
	}

	#region Advertisement Stuff

	//Video Ads
	public void showVideoAD()
	{
		StartCoroutine (WaitForAd ());
		videoAD.ShowAd (string.Empty);
	}
	public void showBannerAd(admobAds.adType type){
        if (IsAdsFree)
            return;
		foreach(admobBanners ad in bannerADS)
		{
			if (bannerADS.Length > 1) {
				if (ad.MyADtype == type){
					ad.showAd ();
				}

			} else {
				ad.showAd ();
			}
		}
	}
    
    public void SetAdsFreeModeEnabled()
    {
        if(!IsAdsFree)
        {
            IsAdsFree = true;
            hideAllBannerAds();
            PlayerPrefs.SetInt("AdvertisementManager_IsAdsFree", 1);
            PlayerPrefs.Save();
        }
    }

    void hideAllBannerAds()
    {
        foreach (admobBanners ad in bannerADS)
            ad.HideBanner();
    }

    public void hideBannerAD(admobAds.adType type){
        if (IsAdsFree)
            return;
		foreach(admobBanners ad in bannerADS)
		{
			if (bannerADS.Length > 1) {
				if (ad.MyADtype == type){
					ad.HideBanner ();
				}

			} else {
				ad.HideBanner ();
			}
		}
	}
	public void showInterstitialAD(admobAds.adType type)
	{
        if (IsAdsFree)
            return;
		foreach(admobInterstitials ad in interstitials)
		{
			if (interstitials.Length > 1) {
				if (ad.myAdType == type){
					ad.showAd ();
				}

			} else {
				ad.showAd ();
			}
		}
	}
    #endregion

    public static IEnumerator WaitForAd()

    {

        float currentTimeScale = Time.timeScale;

        Time.timeScale = 0f;



        yield return null;



        while (Advertisement.isShowing)

            yield return null;



        Time.timeScale = currentTimeScale;

    }

	/// <summary>
	/// advertisement class contains ad ids , events and other functionality, all adds partners inherit from this class. abstraction.
	/// </summary>
	[Serializable]
	public class advertisement
	{
		public UnityEvent ADWatched;
		public UnityEvent ADSkipped;
		public UnityEvent ADFailed;
		public UnityEvent ADClosed;

		public string androidID;
		public string iOSID;

		protected string adUnitId;

	}

	[Serializable]
	public class admobAds : advertisement{
		public enum  adType
		{
			MAINMENU,
			GAMEOVER,
			GAMEPLAY,
			LEVELLOADED,
			TYPE1,
			TYPE2,
			TYPE3,
			TYPE4

		};
		public virtual void requestAd()
		{

		}
		public virtual void showAd()
		{
			
		}
	}
	[Serializable]
	public class admobBanners : admobAds
	{
		public adType MyADtype;
		public bool isSmartBanner;
		public int bannerWidth;
		public int bannerHeight;
		public AdPosition BannerPosition;

		private BannerView bannerView;



		public override void requestAd(){
			base.requestAd ();
			RequestBanner ();
		}
		public override void showAd(){
			base.showAd ();
			ShowBanner ();
		}
		void RequestBanner(){
			#if UNITY_ANDROID
			adUnitId = androidID;
			#endif


			// Clean up banner before reusing
			if (bannerView != null)
			{
				bannerView.Destroy();
			}

			if (!isSmartBanner) {

				AdSize customadSize = new AdSize (bannerWidth, bannerHeight);
				bannerView = new BannerView (adUnitId, customadSize, BannerPosition);
			} else {
				bannerView = new BannerView (adUnitId, AdSize.SmartBanner, BannerPosition);

			}
			// Create an empty ad request.
			AdRequest request = new AdRequest.Builder().Build();

			// Load the banner with the request.
			bannerView.LoadAd(request);

			//Hide the banner initially
			bannerView.Hide();

		}
		public void ShowBanner(){
			//Show the banner 
			bannerView.Show ();

		}
		public void HideBanner(){
			//Hide the banner 
			bannerView.Hide ();
		}
		public void HandleOnAdLoaded(object sender, EventArgs args)
		{
			print("Banner ad loaded event with ID" + MyADtype);
		}

		public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
		{
			ADFailed.Invoke ();
			print("Banner Failed to load: " + args.Message);
            // Handle the ad failed to load event.
        }

		public void HandleOnAdClosed(object sender, EventArgs args)
		{
			ADClosed.Invoke ();
			print("Banner ad closed event with ID" + MyADtype);
            // Handle the ad closed event.
        }
	}

	[Serializable]
	public class admobInterstitials : admobAds{
		public adType myAdType;

		private InterstitialAd interstitial;



		public override void requestAd(){
			base.requestAd ();
			RequestInterstitial ();
		}
		public override void showAd(){
			base.showAd ();
			showInterstital ();
		}


		/// <summary>
		/// request new add
		/// </summary>
		void RequestInterstitial (){

			#if UNITY_ANDROID
			adUnitId = androidID;
			#endif



			// create new ad
			// Clean up interstitial before using it
			if (interstitial != null)
			{
				interstitial.Destroy();
			}
			interstitial = new InterstitialAd(adUnitId);


			Debug.Log ("Requesting interstitial");

			interstitial.OnAdLoaded += HandleOnAdLoaded;
			interstitial.OnAdClosed += HandleOnAdClosed;
			interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
			// Create an empty ad request.
			AdRequest request = new AdRequest.Builder().Build();

			interstitial.LoadAd (request);



		}

		/// <summary>
		/// show ad
		/// </summary>
		void showInterstital(){
			//show ad is it is loaded already
			if (interstitial.IsLoaded ()) 
			{
				interstitial.Show ();

			} else
			{
				Debug.Log ("<color=red>Interstitial not loaded on <color=red>" + myAdType +"</color> please try later</color>");
				interstitial.Show ();

			}



		}

		public void HandleOnAdLoaded(object sender, EventArgs args)
		{
			print("Interstitial ad loaded event with ID" + myAdType);
			// Handle the ad loaded event.
		}

		public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
		{
			ADFailed.Invoke ();
			print("Interstitial Failed to load: " + args.Message);
			// Handle the ad failed to load event.
		}

		public void HandleOnAdClosed(object sender, EventArgs args)
		{
			ADClosed.Invoke ();
			RequestInterstitial ();
			print("Interstitial ad closed event with ID" + myAdType);
			// Handle the ad closed event.
		}
	}
	[Serializable]
	public class unityVideoAds : advertisement{


		// Implement a function for showing a rewarded video ad:
		public void ShowAd(string zone = "")
		{


			if (string.Equals (zone, string.Empty)) {
				zone = null;
			}

			var options = new ShowOptions { resultCallback = AdCallbackhandler };
			if (Advertisement.IsReady (zone)) {
				Advertisement.Show (zone, options);
			}
		}

		void AdCallbackhandler(ShowResult result)
		{
			// Define conditional logic for each ad completion status:
			switch (result) {
			case ShowResult.Finished:
				// Reward the user for watching the ad to completion.
				ADWatched.Invoke();
				loadVideoAD ();
				Debug.Log ("Ad Finished. Rewarding player...");
				break;
			case ShowResult.Skipped:
				ADSkipped.Invoke ();
				loadVideoAD ();
				// Do not reward the user for skipping the ad.
				Debug.Log ("Ad skipped. Son, I am dissapointed in you");
				break;
			case ShowResult.Failed:
				ADFailed.Invoke ();
				loadVideoAD ();
				Debug.Log ("I swear this has never happened to me before");
				break;
			}
		}
		#region events for ad event function testing
		public void loadVideoAD(){


			if (androidID != string.Empty)
			{
				Advertisement.Initialize (androidID, true);


			}else
			{
				Debug.LogError("Android video ad ID is not set");
			}
		}

		#endregion

	}
}
