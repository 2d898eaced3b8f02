/*
 * Store for three category items and an unlock-everything purchase. Start greys and disables the
 * watch-video button of each unlocked category, and the buy button once everything is unlocked. A
 * category click closes the store; for a locked category it also passes the name, texture and item
 * to the InAppPurchases singleton. Restore and buy-all call that singleton directly.
 */
using UnityEngine;
using System.Collections.Generic;

public class StorePanel : BasePanel {
	
	public Texture[] itemsTextures;
	
	public UITexture[] watchVideoButtons;
	

	/// <summary>
	/// Index i lines up with watchVideoButtons[i] and itemsTextures[i]; the click handlers read
	/// indices 0 to 2.
	/// </summary>
	private List<BaseItem> categoriesList;
	
	public UIButton buyButton;
	
	public Texture watchButtonGreyed;
	
	public Texture buyButtonGreyed;
	
	
	void Awake () {
		categoriesList = new List<BaseItem>();
	}
	
	/// <summary>
	/// Runs after Awake, so categoriesList already exists here; only categories whose isLocked is
	/// false are greyed out.
	/// </summary>
	void Start () {

		for (int i=0; i < categoriesList.Count; i++) {
			if (!categoriesList[i].isLocked) {
				watchVideoButtons[i].mainTexture = watchButtonGreyed;
				watchVideoButtons[i].transform.GetComponent<UIButton> ().isEnabled = false;
			}
		}
		if (Singleton <InAppPurchases>.Instance.EverythingUnlocked) {
			buyButton.isEnabled = false;
			buyButton.transform.GetComponent<UITexture>().mainTexture = buyButtonGreyed;
		}
	}
	
	/// <summary>
	/// A click on a category that is already unlocked only closes the store and sets nothing.
	/// </summary>
	public void OnCategoryOneClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
		if (categoriesList[0].isLocked) {
			Singleton<InAppPurchases>.Instance.itemToUnlockText = "Veggies Category";
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = itemsTextures[0];
			Singleton<InAppPurchases>.Instance.itemToUnlock = categoriesList[0];
		}
	}
	
	public void OnCategoryTwoClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
		if (categoriesList[1].isLocked) {
			Singleton<InAppPurchases>.Instance.itemToUnlockText = "Eggs Category";
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = itemsTextures[1];
			Singleton<InAppPurchases>.Instance.itemToUnlock = categoriesList[1];
		}
	}
	
	public void OnCategoryThreeClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
		if (categoriesList[2].isLocked) {
			Singleton<InAppPurchases>.Instance.itemToUnlockText = "Bacons Category";
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = itemsTextures[2];
			Singleton<InAppPurchases>.Instance.itemToUnlock = categoriesList[2];
		}
	}
	
	public void OnUnlockEverythingClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
		Singleton<InAppPurchases>.Instance.purchaseEverything();
	}
	
	public void OnCloseButtonClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
	}
	
	public void OnRestoreButtonClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		Singleton<InAppPurchases>.Instance.restorePurchases();
	}
}
