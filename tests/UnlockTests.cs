/*
 * Checks the ways a locked item gets unlocked: the video popup's Finished, Skipped and Failed
 * results, its store and cancel buttons, and the store's purchase and restore. A purchase is paid
 * only after UnityPurchasing.PayNextPurchase, and Advertisement.NextResult chooses how the next
 * video ends. OpenLockedJewelry leaves the popup for jewelry 7 on top of decoration, with earlier
 * output dropped.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>The watch-video popup and its rewards, the store's purchase and restore.</summary>
public class UnlockTests : GameTest
{
    /// <summary>
    /// Reaches decoration with egg 0 and taps locked jewelry 7.
    /// </summary>
    void OpenLockedJewelry()
    {
        Tap("MainMenu", "OnPlayButtonClicked");
        Tap("SelectionScene", "OnEggButtonClicked", "SelectionScene/Eggs/0");
        Tap("EggWashingPanel", "OnNextButtonClicked");
        Tap("EggDecorationPanel", "OnJewelrySelected", "JewelryGrid/7");
        Output();
    }

    [Fact]
    public void WatchedVideoUnlocksTheItemAndCongratulates()
    {
        OpenLockedJewelry();
        Assert.Equal("7", TextureOf("WatchVideoPopUp/ItemTexture"));
        Tap("WatchVideoPopUp", "OnWatchVideoButtonClicked");
        string output = Output();
        // With NextResult unset, the video ends Finished.
        Assert.Contains("ad: rewarded video shown, Finished", output);
        Assert.Contains("sound: shine", output);
        Assert.False(Singleton<GameManager>.Instance.jewelryDictionary["7"].isLocked);
        // The first child of grid item 7, active while it is locked, is hidden once it is
        // unlocked.
        Assert.False(Find("JewelryGrid/7").transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal("Congratulations", Panels().Last());
        // Congratulations is still on top at 5.9 s and gone by 6.1 s.
        Wait(5.9f);
        Assert.Equal("Congratulations", Panels().Last());
        Wait(0.2f);
        Assert.Equal("EggDecorationPanel", Panels().Last());

        Tap("EggDecorationPanel", "OnJewelrySelected", "JewelryGrid/7");
        Assert.Equal("7", TextureOf("EggDecorationPanel/Egg/Jewelry"));
        // Start without Save still finds jewelry 7 unlocked, so the unlock is saved when it is
        // made.
        Start();
        Assert.False(Singleton<GameManager>.Instance.jewelryDictionary["7"].isLocked);
    }

    [Fact]
    public void SkippedVideoUnlocksNothingAndAFailedOneOffersToTryLater()
    {
        OpenLockedJewelry();
        // Skipped keeps the lock and closes the popup back to decoration.
        Advertisement.NextResult = ShowResult.Skipped;
        Tap("WatchVideoPopUp", "OnWatchVideoButtonClicked");
        Assert.True(Singleton<GameManager>.Instance.jewelryDictionary["7"].isLocked);
        Assert.Equal("EggDecorationPanel", Panels().Last());

        Tap("EggDecorationPanel", "OnJewelrySelected", "JewelryGrid/7");
        // Failed keeps the lock and opens the try-later popup, which its OK button closes.
        Advertisement.NextResult = ShowResult.Failed;
        Tap("WatchVideoPopUp", "OnWatchVideoButtonClicked");
        Assert.True(Singleton<GameManager>.Instance.jewelryDictionary["7"].isLocked);
        Assert.Equal("TryLaterVideoPopup", Panels().Last());
        Tap("TryLaterVideoPopup", "OnOKButtonClicked");
        Assert.Equal("EggDecorationPanel", Panels().Last());

        Advertisement.NextResult = ShowResult.Failed;
        Tap("EggDecorationPanel", "OnJewelrySelected", "JewelryGrid/7");
        Tap("WatchVideoPopUp", "OnWatchVideoButtonClicked");
        Output();
        // Unlock everything from the try-later popup starts an unpaid purchase, which fails and
        // returns to decoration.
        Tap("TryLaterVideoPopup", "OnUnlockEverythingClicked");
        Assert.Equal("EggDecorationPanel", Panels().Last());
        Assert.Contains("OnPurchaseFailed", Output());
    }

    [Fact]
    public void PopupStoreButtonSwapsItForTheStoreAndCancelClosesIt()
    {
        OpenLockedJewelry();
        // The store replaces the popup rather than going on top of it.
        Tap("WatchVideoPopUp", "OnStoreButtonClicked");
        Assert.Equal("Store", Panels().Last());
        Assert.DoesNotContain("WatchVideoPopUp", Panels());
        Tap("Store", "OnCloseButtonClicked");
        Tap("EggDecorationPanel", "OnJewelrySelected", "JewelryGrid/7");
        Tap("WatchVideoPopUp", "OnCancelButtonClicked");
        Assert.Equal("EggDecorationPanel", Panels().Last());
    }

    [Fact]
    public void UnpaidPurchaseUnlocksNothing()
    {
        Tap("MainMenu", "OnStoreButtonClicked");
        Output();
        Tap("Store", "OnUnlockEverythingClicked");
        Assert.Equal(new[] { "MainMenu" }, Panels());
        // The failed product is the bundle id plus ".unlockall", and the store closes back to the
        // main menu.
        Assert.Contains("log: OnPurchaseFailed: FAIL. Product: '" + Constants.GAME_BUNDLE_ID + ".unlockall'", Output());
        Assert.True(Singleton<GameManager>.Instance.jewelryDictionary["7"].isLocked);
        Assert.False(Singleton<InAppPurchases>.Instance.EverythingUnlocked);
    }

    [Fact]
    public void PaidPurchaseUnlocksEverythingAndTurnsAdsOff()
    {
        Tap("MainMenu", "OnPlayButtonClicked");
        Tap("MainMenu", "OnStoreButtonClicked");
        Output();
        // Pays this purchase only, since the flag clears at the next one.
        UnityPurchasing.PayNextPurchase();
        Tap("Store", "OnUnlockEverythingClicked");
        string output = Output();
        Assert.Contains("ad: banner banner-mainmenu hidden", output);
        Assert.Equal("StoreCongratsPopup", Panels().Last());
        GameManager game = Singleton<GameManager>.Instance;
        // Every item of all four catalogues is unlocked, and egg 8 loses its lock.
        Assert.All(new[] { game.jewelryDictionary, game.ribbonDictionary, game.stickerDictionary, game.eggsDictionary }.SelectMany(d => d.Values), item => Assert.False(item.isLocked));
        Assert.False(Find("SelectionScene/Eggs/8").transform.GetChild(0).gameObject.activeSelf);
        Assert.True(Singleton<InAppPurchases>.Instance.EverythingUnlocked);
        // The popup has faded to alpha 0 at 5.5 s and is gone by 6.1 s, leaving the selection
        // scene opened before the store.
        Wait(5.5f);
        Assert.Equal(0, Find<UIWidget>("StoreCongratsPopup").alpha);
        Wait(0.6f);
        Assert.Equal("SelectionScene", Panels().Last());

        // With everything unlocked, egg 8 starts without an interstitial, and the store's buy
        // button is disabled and greyed.
        Tap("SelectionScene", "OnEggButtonClicked", "SelectionScene/Eggs/8");
        Assert.DoesNotContain("ad: interstitial", Output());
        Tap("MainMenu", "OnStoreButtonClicked");
        Assert.False(Find<UIButton>("Store/BuyButton").isEnabled);
        Assert.Equal("BuyGreyed", TextureOf("Store/BuyButton"));
    }

    [Fact]
    public void RestoreButtonAsksTheStore()
    {
        Tap("MainMenu", "OnStoreButtonClicked");
        Output();
        Tap("Store", "OnRestoreButtonClicked");
        // The whole output is matched: the click sound and the refusal for Android, nothing more.
        Assert.Equal("sound: buttonClick\nlog: RestorePurchases FAIL. Not supported on this platform. Current = Android\n", Output());
    }
}
