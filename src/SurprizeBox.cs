/*
 * Surprise-box icon that offers the first item that is still locked. Start saves that item's index
 * under PlayerPrefs key SBOX_ITEMS and hides the icon. If such an item exists, the icon appears
 * after 25 s for 20 s. A click resumes the search from the saved index and opens the watch-video
 * popup for that item. RewardUser then saves the next index and retires the box.
 */
using UnityEngine;
using System.Collections.Generic;

public class SurprizeBox : MonoBehaviour {
	
	
	private int itemsToUnlockCount;
	
	public string[] categoriesText;
	
	public Texture[] categoriesTextures;
	
	private bool surprizeBoxUsed;
	
	private bool surprizeBoxClick;
	
	private int surprizeBoxItemIndex;
	
	private List<BaseItem> itemsToUnlock;
	
	
	void Start () {
		itemsToUnlock = new List <BaseItem> ();
		itemsToUnlockCount = itemsToUnlock.Count;
		
		int index = 0;
		int i;
		// Suppose items 0 and 1 are unlocked and item 2 is locked: the loop stops at 2. If no item
		// is locked, i ends equal to the count and no icon is scheduled.
		for (i = 0; i < itemsToUnlockCount; i++) {
			if (itemsToUnlock[i].isLocked) {
				break;
			}
		}
		
		index = i;
		
		PlayerPrefs.SetInt ("SBOX_ITEMS", index);
		PlayerPrefs.Save();
		
		gameObject.SetActive(false);
		
		if (index < itemsToUnlockCount) {
			if (!surprizeBoxUsed) {
				Invoke ("TurnOnIcon", 25.0f);
			}
		}
		else {
			gameObject.SetActive(false);
		}
	}
	
	private void TurnOnIcon () {
		EmitShineParticles.Instance.EmitTheParticles();
		gameObject.SetActive(true);
		Invoke("TurnOffIcon",20.0f);
	}
	
	private void TurnOffIcon () {
		gameObject.GetComponent<TweenScale>().PlayReverse();
		Invoke ("TurnOffSurprizeBox", 1.0f);		
	}
	
	public void OnSurprizeBoxClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		surprizeBoxClick = true;
		int index = PlayerPrefs.GetInt ("SBOX_ITEMS",0);
		
		int i;
		for (i=index; i < itemsToUnlockCount; i++) {
			if (itemsToUnlock[i].isLocked) {
				break;
			}
		}
		
		index = i; 
		
		PlayerPrefs.SetInt ("SBOX_ITEMS", index);
		PlayerPrefs.Save();
		
		if (index < itemsToUnlockCount) {
			Singleton <InAppPurchases>.Instance.itemToUnlock = itemsToUnlock[index];
			Singleton <InAppPurchases>.Instance.itemToUnlockText = categoriesText[index];
			Singleton <InAppPurchases>.Instance.itemToUnlockTexture = categoriesTextures[index];
			// One past the offered item; RewardUser saves it so the next search starts after that
			// item.
			surprizeBoxItemIndex = index + 1;
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
		}
	}
	
	/// <summary>
	/// surprizeBoxUsed is read only in Start, before the icon is scheduled.
	/// </summary>
	public void TurnOffSurprizeBox () {
		surprizeBoxUsed = true;
		gameObject.SetActive(false);
	}
	
	public void RewardUser () {
		if (surprizeBoxClick) {
			PlayerPrefs.SetInt ("SBOX_ITEMS", surprizeBoxItemIndex);
			TurnOffSurprizeBox();
		}
	}
	
	public void ToggleSurprizeBoxClicked () {
		if (surprizeBoxClick) {
			surprizeBoxClick = false;
		}
	}
}
