/*
 * Applies purchase results. OnPurchaseComplete unlocks every item in the four GameManager
 * dictionaries, switches ads off and records EverythingUnlocked. RewardUser unlocks only the
 * itemToUnlock chosen beforehand. Both refresh NGUI listeners by broadcast and save PlayerPrefs,
 * while buying and restoring are handed to Purchaser.
 */
using UnityEngine;

public class InAppPurchases : Singleton<InAppPurchases>
{
    public const string SKU_PURCHASE_EVERYTHING = "iap_all_g130";

    public Texture itemToUnlockTexture;
    public BaseItem itemToUnlock;
    public string itemToUnlockText = string.Empty;

    public bool EverythingUnlocked
    {
        get
        {
            // Uses the same 0/1 convention as the GameManager toy flags, under its own key.
            return PlayerPrefs.GetInt("EverythingUnlocked",0) == 0 ? false : true; 
        }
        set
        {
            PlayerPrefs.SetInt("EverythingUnlocked", value ? 1 : 0);
        }
    }

	void Start () {
    }

    void OnDisable()
    {
    }

    private void OnTransactionsRestored(bool isRestored)
    {
        if (!isRestored)
        {
            Debug.Log("Unibill OnTransactionsRestored FAILED");
        }
        else
        {
            Debug.Log("Unibill OnTransactionsRestored SUCCESS");
        }
    }

    public void OnPurchaseComplete()
    {
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.StoreCongratsPopup);

            //Unlock every item in the dictionaries
            foreach (string key in Singleton<GameManager>.Instance.eggsDictionary.Keys)
            {
                // Assigning through the indexer compiles only because BaseItem is a reference
                // type. The change lands on the stored object and the dictionary itself is not
                // modified, which keeps the Keys enumeration valid.
                Singleton<GameManager>.Instance.eggsDictionary[key].isLocked = false;
            }

            foreach (string key in Singleton<GameManager>.Instance.jewelryDictionary.Keys)
            {
                Singleton<GameManager>.Instance.jewelryDictionary[key].isLocked = false;
            }

            foreach (string key in Singleton<GameManager>.Instance.ribbonDictionary.Keys)
            {
                Singleton<GameManager>.Instance.ribbonDictionary[key].isLocked = false;
            }

            foreach (string key in Singleton<GameManager>.Instance.stickerDictionary.Keys)
            {
                Singleton<GameManager>.Instance.stickerDictionary[key].isLocked = false;
            }
            
            // Sent after all four loops so listeners rebuild from the fully unlocked data.
            NGUITools.Broadcast("InitializeItems");
            NGUITools.Broadcast("UpdateUIChanges");
            
            
            AdvertisementManager._instance.SetAdsFreeModeEnabled();
            EmitShineParticles.Instance.EmitTheParticles();
            EverythingUnlocked = true;
            // Flushes EverythingUnlocked and any other pending PlayerPrefs writes to disk.
            PlayerPrefs.Save();

            Singleton<GameManager>.Instance.onUnlockCharacterClicked = false;
    }

    public void purchaseEverything()
    {
        Purchaser.Instance.BuyNonConsumable();
    }

    public void restorePurchases()
    {
        Purchaser.Instance.RestorePurchases();
    }

    public void RewardUser()
    {

        //Unlock the respective item.
        if (itemToUnlock != null)
        {
            itemToUnlock.isLocked = false;
        }

        NGUITools.Broadcast("UpdateUIChanges");
        Debug.Log("unlockegg");
        EmitShineParticles.Instance.EmitTheParticles();
        PlayerPrefs.Save();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.Congratulations);
    }

}
