/*
 * Checks the main menu of a fresh run: the four catalogue sizes and the default ribbon locks, the
 * start-up log, the sound toggle, each menu button's panel and the close button that removes it,
 * and the rate-us stars. Each test gets a new scene and PlayerPrefs folder from GameTest's
 * constructor. Where an assertion must see only what one tap printed, Output is called first to
 * drop the earlier text.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using State = GameNavigationController.GameState;

/// <summary>Start-up, the sound toggle, the menu's panels, rate us.</summary>
public class MenuTests : GameTest
{
    [Fact]
    public void StartUpFillsTheCataloguesAndOpensTheMainMenu()
    {
        GameManager game = Singleton<GameManager>.Instance;
        // Counts in catalogue order: jewelry 21, ribbon 15, sticker 10, eggs 9.
        Assert.Equal(new[] { 21, 15, 10, 9 }, new[] { game.jewelryDictionary, game.ribbonDictionary, game.stickerDictionary, game.eggsDictionary }.Select(d => d.Count));
        Assert.False(game.ribbonDictionary["2"].isLocked);
        Assert.True(game.ribbonDictionary["3"].isLocked);
        string output = Output();
        Assert.Contains("sound: menuBG", output);
        Assert.Contains("log: OnInitialized: PASS", output);
        Assert.Contains("ad: banner banner-mainmenu shown", output);
        Assert.Equal(new[] { "MainMenu" }, Panels());

        // Four waits of 1.9 s (7.6 s in all), with exactly one character egg animating after each.
        UI2DSpriteAnimation[] eggs = Find<MainMenuPanel>("MainMenu").charactersEggs;
        for (int i = 0; i < 4; i++)
        {
            Wait(1.9f);
            Assert.Single(eggs, e => e.enabled);
        }
    }

    [Fact]
    public void SoundButtonTurnsTheVolumeOffAndOn()
    {
        // The first tap mutes: volume 0, SoundOff active and SoundOn inactive, so GameObject.Find
        // gives null for it.
        Tap("MainMenu", "OnSoundButtonClickecd");
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Find("MainMenu/SoundOff").activeSelf);
        Assert.Null(GameObject.Find("MainMenu/SoundOn"));

        Tap("MainMenu", "OnSoundButtonClickecd");
        Assert.Equal(1, AudioListener.volume);
        Assert.Null(GameObject.Find("MainMenu/SoundOff"));
        // Output is not cleared between the two taps, so the click sound is looked for in their
        // combined text.
        Assert.Contains("sound: buttonClick", Output());
    }

    /// <summary>
    /// Each row gives the menu handler, the state whose name the new panel must have, and the
    /// object and method that close it again.
    /// </summary>
    [Theory]
    [InlineData("OnPlayButtonClicked", State.SelectionScene, "GameNavigationController", "PopMenu")]
    [InlineData("OnStoreButtonClicked", State.Store, "Store", "OnCloseButtonClicked")]
    [InlineData("OnRateUsButtonClicked", State.RateUs, "RateUs", "btnNotNow")]
    [InlineData("OnDailyBonusButtonClicked", State.DailyBonusPopup, "GameNavigationController", "PopMenu")]
    [InlineData("OnPrivacyPolicyButtonClicked", State.PrivacyPolicy, "PrivacyPolicy", "OnOkButtonClicked")]
    [InlineData("OnToyCollectionButtonClicked", State.ToyCollectionPanel, "ToyCollectionPanel", "OnHomeButtonClicked")]
    public void MenuButtonOpensItsPanelAndItsOwnButtonClosesIt(string open, State state, string closer, string close)
    {
        // Drops the start-up text so that StartsWith sees the click sound as the first thing the
        // tap prints.
        Output();
        Tap("MainMenu", open);
        Assert.Equal(new[] { "MainMenu", state.ToString() }, Panels());
        Assert.StartsWith("sound: buttonClick", Output());
        Tap(closer, close);
        Assert.Equal(new[] { "MainMenu" }, Panels());
    }

    [Fact]
    public void RateUsFillsTheStarsChosenAndOpensTheStorePage()
    {
        Tap("MainMenu", "OnRateUsButtonClicked");
        string[] Stars() { return Enumerable.Range(1, 5).Select(i => TextureOf("RateUs/Stars/" + i)).ToArray(); }

        // Star 3 fills stars 1 to 3; star 1 afterwards leaves only star 1 full, so a lower choice
        // empties the stars above it.
        Tap("RateUs", "btnStarClicked", "RateUs/Stars/3");
        Assert.Equal(new[] { "StarFull", "StarFull", "StarFull", "StarEmpty", "StarEmpty" }, Stars());
        Tap("RateUs", "btnStarClicked", "RateUs/Stars/1");
        Assert.Equal(new[] { "StarFull", "StarEmpty", "StarEmpty", "StarEmpty", "StarEmpty" }, Stars());

        Output();
        Tap("RateUs", "btnRate");
        Assert.Equal(new[] { "MainMenu" }, Panels());
        // The trailing newline makes the URL end right after the bundle id.
        Assert.Contains("url: market://details?id=" + Constants.GAME_BUNDLE_ID + "\n", Output());
    }
}
