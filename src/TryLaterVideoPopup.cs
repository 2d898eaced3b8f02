/*
 * Panel shown when a video cannot be played; it clears the unlock-character flag on start and
 * offers closing or buying everything.
 */
using UnityEngine;

public class TryLaterVideoPopup : BasePanel {


	void Start () 
	{
		if(Singleton<GameManager>.Instance.onUnlockCharacterClicked)
		{
			Singleton<GameManager>.Instance.onUnlockCharacterClicked = false;
		}
	}

	public void OnUnlockEverythingClicked ()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		// The popup is popped before the purchase starts so the store flow is not left beneath it.
		GameNavigationController.Instance.PopMenu ();
		Singleton<InAppPurchases>.Instance.purchaseEverything();
	}

	public void OnOKButtonClicked ()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
	}

}
