/*
 * Egg selection grid. On start it sends a balloon along a random path, hides child 0 of each
 * unlocked egg's slot and shows an interstitial. Tapping an unlocked egg stores its index and
 * opens washing. Tapping a locked egg hands the item to the purchase singleton and opens the
 * watch-video popup.
 */
using UnityEngine;
using System;

public class SelectionScreenPanel : BasePanel {
	
	public TweenPosition baloon;
	
	private int baloonPos1;
	
	private int baloonPos2;
	
	public GameObject[] eggsInGrid;
	BaseItem itemsToUnlock;
	
	public void Start () {
		BaloonMovement();
		InitializeEggsArray ();
		ShowAd();
	}
	
	/// <summary>
	/// Pairs dictionary keys with grid slots by enumeration order, so slot i corresponds to the
	/// i-th key.
	/// </summary>
	public void InitializeEggsArray (){
		int i = 0;
		foreach (string key in Singleton<GameManager>.Instance.eggsDictionary.Keys) 
		{
			if (Singleton<GameManager>.Instance.eggsDictionary [key].isLocked == false) {
				eggsInGrid [i].transform.GetChild(0).gameObject.SetActive (false);
			}
			i++;
		}
	}
	
	private void ShowAd () {
		AdvertisementManager._instance.showInterstitialAD(AdvertisementManager.admobAds.adType.GAMEOVER);
	}
	
	/// <summary>
	/// The egg object's name is both the dictionary key and, once parsed, the character index, so
	/// egg names must be integers present in eggsDictionary.
	/// </summary>
	public void OnEggButtonClicked (GameObject egg) {
		itemsToUnlock = Singleton<GameManager>.Instance.eggsDictionary[egg.name];
		Singleton<SoundManager>.Instance.PlayCharacterSelectionSound();
		if(Singleton<GameManager>.Instance.eggsDictionary[egg.name].isLocked == false) {
			Singleton<GameManager>.Instance.characterSelectionIndex = int.Parse(egg.name);
			Singleton<SoundManager>.Instance.PlayCharacterSelectionSound();
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.EggWashingPanel);
		}
		else
		{
			Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock;
			Singleton<InAppPurchases>.Instance.itemToUnlockText = itemsToUnlock.itemName;
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = egg.gameObject.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
		}
		ShowAd();
	}
	
	public void BaloonMovement () {
		// The start x is 0 to 380 and the end x is -380 to -1, so the balloon always moves
		// leftward.
		baloonPos1=UnityEngine.Random.Range(0, 381);
		baloonPos2 = UnityEngine.Random.Range(-380,0);

		baloon.ResetToBeginning();
		baloon.from.x=baloonPos1;
		baloon.to.x = baloonPos2;
		baloon.PlayForward();
	}
	
	private void UpdateUIChanges () {
		InitializeEggsArray();
		EmitShineParticles.Instance.EmitTheParticles();
	}
}
