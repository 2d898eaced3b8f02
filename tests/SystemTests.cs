/*
 * Checks what depends on time and on saved state: the daily bonus driven by the GameLastOpened
 * string, ad lines for the checking buttons and for ads-free mode, the time scale during a video,
 * pause, and what Restart keeps. Restart saves PlayerPrefs before the new run, while Start alone
 * does not, so a test using Start sees only what the game saved itself.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The daily bonus, ads and ads-free mode, pause, what lasts across a restart.</summary>
public class SystemTests : GameTest
{
    [Fact]
    public void DailyBonusUnlocksTheNextItemOnceItsSlotHasPassed()
    {
        // The first run schedules a notification, stores bonus index 0 and records when the game
        // was opened.
        Assert.Contains("notification: ", Output());
        Assert.Equal(0, PlayerPrefs.GetInt("DailyBonusIndex", -1));
        Assert.NotEqual("", PlayerPrefs.GetString("GameLastOpened"));

        // Setting the last opening 25 h back makes the next run unlock jewelry 20, set it as the
        // popup's item, move the index to 1 and show Congratulations after 2 s.
        PlayerPrefs.SetString("GameLastOpened", DateTime.Now.AddHours(-25).ToString());
        Restart();
        GameManager game = Singleton<GameManager>.Instance;
        Assert.False(game.jewelryDictionary["20"].isLocked);
        Assert.Equal("Jewelry", Singleton<InAppPurchases>.Instance.itemToUnlockText);
        Assert.Equal("20", Singleton<InAppPurchases>.Instance.itemToUnlockTexture.name);
        Assert.Equal(1, PlayerPrefs.GetInt("DailyBonusIndex"));
        Assert.Contains("notification: ", Output());
        Assert.Equal(new[] { "MainMenu" }, Panels());
        Wait(2);
        Assert.Equal(new[] { "MainMenu", "Congratulations" }, Panels());

        // A restart with no time gone by unlocks nothing new (ribbon 13 stays locked) and shows no
        // popup.
        Restart();
        Assert.False(Singleton<GameManager>.Instance.jewelryDictionary["20"].isLocked);
        Assert.True(Singleton<GameManager>.Instance.ribbonDictionary["13"].isLocked);
        Wait(2);
        Assert.Equal(new[] { "MainMenu" }, Panels());

        // The last item is unlocked too, and its popup comes once.
        foreach (string item in new[] { "Ribbon_13", "Sticker_9", "Jewelry_19", "Ribbon_12" })
            PlayerPrefs.SetInt(item, 0);
        // The first 25-hour jump unlocks sticker 8; the second, one run later, shows no
        // Congratulations after 2 s.
        PlayerPrefs.SetString("GameLastOpened", DateTime.Now.AddHours(-25).ToString());
        Restart();
        Assert.False(Singleton<GameManager>.Instance.stickerDictionary["8"].isLocked);
        PlayerPrefs.SetString("GameLastOpened", DateTime.Now.AddHours(-25).ToString());
        Restart();
        Wait(2);
        Assert.Equal(new[] { "MainMenu" }, Panels());
    }

    [Fact]
    public void CheckingButtonsShowAndHideTheAds()
    {
        Output();
        // Hiding and showing the banner each print exactly one line.
        Tap("checking", "showVideoAd");
        Assert.Contains("ad: rewarded video shown", Output());
        Tap("checking", "showInterstitial");
        Assert.Contains("ad: interstitial interstitial-mainmenu shown", Output());
        Tap("checking", "hideBanner");
        Assert.Equal("ad: banner banner-mainmenu hidden\n", Output());
        Tap("checking", "showbanner");
        Assert.Equal("ad: banner banner-mainmenu shown\n", Output());
    }

    [Fact]
    public void VideoStopsTimeWhileItShows()
    {
        // The video sets timeScale to 0 at once, and it is back to 1 one frame later.
        AdvertisementManager._instance.showVideoAD();
        Assert.Equal(0, Time.timeScale);
        PlayerLoop.RunFrame();
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void AdsFreeModeHidesBannersStopsAdsAndLasts()
    {
        Output();
        // Turning the mode on hides the banner at once; afterwards the banner, the interstitial
        // and the play button print no ad line.
        AdvertisementManager._instance.SetAdsFreeModeEnabled();
        Assert.Equal("ad: banner banner-mainmenu hidden\n", Output());
        Tap("checking", "showbanner");
        Tap("checking", "showInterstitial");
        Tap("MainMenu", "OnPlayButtonClicked");
        Assert.DoesNotContain("ad:", Output());

        // Start skips the PlayerPrefs.Save that Restart does, so this run sees the mode only if it
        // was saved when turned on; no interstitial is even requested.
        Start();
        Tap("checking", "hideBanner");
        string output = Output();
        Assert.DoesNotContain("ad:", output);
        Assert.DoesNotContain("Requesting interstitial", output);
    }

    [Fact]
    public void PauseStopsTheMachineTimerAndTheWashing()
    {
        Tap("MainMenu", "OnPlayButtonClicked");
        Tap("SelectionScene", "OnEggButtonClicked", "SelectionScene/Eggs/0");
        Drag("BottleParent", "EggWashingPanel/Dirt");
        Wait(3.5f);
        Tap("EggWashingPanel/DropParent/Drop", "OnDropPressed");
        Wait(1);
        UITexture foam = Find<UITexture>("EggWashingPanel/Foam");
        // Foam alpha is frozen through 3 s of pause and rises within 1 s of unpausing.
        float alpha = foam.alpha;
        Tap("GameManager", "PauseGame");
        Wait(3);
        Assert.Equal(alpha, foam.alpha);
        Tap("GameManager", "UnPauseGame");
        Wait(1);
        Assert.True(foam.alpha > alpha);

        Tap("EggWashingPanel", "OnNextButtonClicked");
        Tap("EggDecorationPanel", "OnNextButtonClciked");
        Tap("EggHatchingPanel", "OnStartButtonClicked");
        // Part7 is still missing after 5 s of running and 10 s of pause, and shows after 2 s more,
        // so the machine's timer counts only the 7 unpaused seconds.
        Wait(5);
        Tap("GameManager", "PauseGame");
        Wait(10);
        Assert.Null(GameObject.Find("Part7"));
        Tap("GameManager", "UnPauseGame");
        Wait(2);
        Assert.True(Find("Part7").activeSelf);
    }

    [Fact]
    public void RestartKeepsToysUnlocksAdsFreeModeAndEverythingUnlocked()
    {
        // A toy flag, an egg unlock, everything unlocked and ads-free mode all survive Restart,
        // and the new run prints no ad line.
        Singleton<GameManager>.Instance.Toy5 = true;
        Singleton<GameManager>.Instance.eggsDictionary["4"].isLocked = false;
        Singleton<InAppPurchases>.Instance.EverythingUnlocked = true;
        AdvertisementManager._instance.SetAdsFreeModeEnabled();
        Output();
        Restart();
        Assert.True(Singleton<GameManager>.Instance.Toy5);
        Assert.False(Singleton<GameManager>.Instance.eggsDictionary["4"].isLocked);
        Assert.True(Singleton<InAppPurchases>.Instance.EverythingUnlocked);
        Assert.DoesNotContain("ad:", Output());
    }
}
