/*
 * Runs the main menu: plays menu music, shows the sound icon matching the current global volume,
 * shows a banner ad and cycles a random egg animation. Each button plays a click and then pushes
 * its panel, and the sound button toggles AudioListener.volume between 0 and 1.
 */
using UnityEngine;
using System;

public class MainMenuPanel : BasePanel {
	
	public GameObject soundOn;
	
	public GameObject soundOff;
	
	/// <summary>
	/// Starts true, and Start sets it false when AudioListener.volume is already 0, so the first
	/// click matches the icons.
	/// </summary>
	private bool isPressed=true;
	
	
	public UI2DSpriteAnimation[] charactersEggs;
	
	/// <summary>
	/// Index of the animation now playing. It is 0 before the first pick, so the first call
	/// disables element 0 before enabling a random one.
	/// </summary>
	private int rdmAnim;
	 
	void Start () {
		Singleton<SoundManager>.Instance.PlayMenuBackgroundSound();
		if(AudioListener.volume==0)
		{
			soundOff.SetActive(true);
			soundOn.SetActive(false);
			isPressed=false;
		}
		else
		{
			soundOff.SetActive(false);
			soundOn.SetActive(true);
		}
		
		AdvertisementManager._instance.showBannerAd(AdvertisementManager.admobAds.adType.MAINMENU);
		
		Invoke("OnEggAnimationPlay", 1.0f);
	}
	
	/// <summary>
	/// Only one animation runs at a time: the current one is disabled, then Range(0, 3) picks 0 to
	/// 2, possibly the same one again. The cycle repeats every 1.9 s.
	/// </summary>
	private void OnEggAnimationPlay () {
		charactersEggs[rdmAnim].enabled=false;
		rdmAnim=UnityEngine.Random.Range(0, 3);
		charactersEggs[rdmAnim].enabled=true;
		Invoke("OnEggAnimationPlay", 1.90f);
	}
	
	void Update () {
		
	}
	
	public void OnPlayButtonClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.SelectionScene);
	}
	
	public void OnStoreButtonClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.Store);
	}
	
	public void OnRateUsButtonClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RateUs);
	}
	
	public void OnDailyBonusButtonClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.DailyBonusPopup);
	}
	
	public void OnPrivacyPolicyButtonClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.PrivacyPolicy);
	}
	
	public void OnToyCollectionButtonClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.ToyCollectionPanel);
	}
	
	/// <summary>
	/// When isPressed is true, sound is on and a click mutes it; otherwise volume returns to 1. The
	/// click sound plays after muting, so it is silent when turning sound off.
	/// </summary>
	public void OnSoundButtonClickecd () {
		if(isPressed)
		{
			AudioListener.volume=0;
			Singleton<SoundManager>.Instance.PlayButtonClickSound();
			soundOff.SetActive(true);
			soundOn.SetActive(false);
			isPressed=false;
		}
		else
		{
			AudioListener.volume=1;
			Singleton<SoundManager>.Instance.PlayButtonClickSound();
			soundOn.SetActive(true);
			soundOff.SetActive(false);
			isPressed=true;
		}
	}
	
	public void OnMoreGamesButtonClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		Singleton<GameManager>.Instance.ShowMoreApps();
	}
}
