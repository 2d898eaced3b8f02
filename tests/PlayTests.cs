/*
 * Plays the game's path as taps, drags and waits: egg selection, the three washing steps,
 * decoration picks, the hatching machine and the final screen, and the toy collection. Hatch plays
 * egg 2 from the main menu to the final screen and is repeated within one test. Toys are numbered
 * 0 to 26 by texture name, while their PlayerPrefs keys run TOY_1 to TOY_27, so toy n is stored
 * under TOY_(n+1).
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Selection, washing, decoration, hatching and the final screen, the toy collection.</summary>
public class PlayTests : GameTest
{
    [Fact]
    public void SelectionShowsTheLocksAndOpensWashingOrTheVideoPopup()
    {
        Output();
        Tap("MainMenu", "OnPlayButtonClicked");
        // The play button itself shows an interstitial.
        Assert.Contains("ad: interstitial interstitial-gameover shown", Output());
        // The first child of each egg is active only for i > 2, so eggs 0, 1 and 2 show no lock.
        for (int i = 0; i < 9; i++)
            Assert.Equal(i > 2, Find("SelectionScene/Eggs/" + i).transform.GetChild(0).gameObject.activeSelf);
        TweenPosition balloon = Find<TweenPosition>("SelectionScene/Balloon");
        // The balloon starts at x 0 to 380 and ends at x -380 to -1, so it always moves left.
        Assert.InRange(balloon.from.x, 0, 380);
        Assert.InRange(balloon.to.x, -380, -1);

        // Free egg 1: the index and the washing egg's texture both follow it, and a second
        // interstitial is shown.
        Tap("SelectionScene", "OnEggButtonClicked", "SelectionScene/Eggs/1");
        Assert.Equal(1, Singleton<GameManager>.Instance.characterSelectionIndex);
        Assert.Equal("EggWashingPanel", Panels().Last());
        Assert.Equal("1", TextureOf("EggWashingPanel/Egg"));
        Assert.Contains("ad: interstitial interstitial-gameover shown", Output());

        Tap("GameNavigationController", "PopMenu");
        // Locked egg 5 opens the video popup with the egg's texture, sized so its longer side is
        // 90.
        Tap("SelectionScene", "OnEggButtonClicked", "SelectionScene/Eggs/5");
        Assert.Equal("WatchVideoPopUp", Panels().Last());
        Assert.Equal("Egg", Find<UILabel>("WatchVideoPopUp/ItemText").text);
        UITexture icon = Find<UITexture>("WatchVideoPopUp/ItemTexture");
        Assert.Equal("5", icon.mainTexture.name);
        Assert.Equal(90, System.Math.Max(icon.width, icon.height));
    }

    [Fact]
    public void WashingRunsLotionFoamShowerAndBrushToTheNextButton()
    {
        Tap("MainMenu", "OnPlayButtonClicked");
        Tap("SelectionScene", "OnEggButtonClicked", "SelectionScene/Eggs/0");
        // The shower cannot be dragged until the lotion step is done.
        Assert.False(Find<UIDragObject>("ShowerParent").enabled);
        Output();

        // After the bottle reaches the dirt and 3.5 s pass, the drop sits at (0, 60) and the
        // bottle can no longer be dragged.
        Drag("BottleParent", "EggWashingPanel/Dirt");
        Wait(3.5f);
        Assert.Equal(new Vector3(0, 60).ToString(), Find("DropParent").transform.position.ToString());
        Assert.False(Find<UIDragObject>("BottleParent").enabled);

        // Six seconds after the drop is tapped, the foam is full, the drop is gone, the bottle is
        // grey and the progress bar is back at 0.
        Tap("EggWashingPanel/DropParent/Drop", "OnDropPressed");
        Wait(6);
        Assert.True(Find<UITexture>("EggWashingPanel/Foam").alpha > 0.999f);
        Assert.Null(GameObject.Find("DropParent"));
        Assert.Equal(Color.gray, Find<UITexture>("BottleParent/Bottle").color);
        Assert.Equal(0, Find<UIProgressBar>("EggWashingPanel/ProgressBar").value);
        Assert.Contains("sound: soapBeat\nsound: shine\n", Output());

        // The shower is dragged, then pressed; after 6 s foam and dirt are nearly clear and the
        // shower is locked again.
        Drag("ShowerParent", "EggWashingPanel/Dirt");
        Tap("ShowerParent/Shower", "OnShower1Pressed");
        Wait(6);
        Assert.True(Find<UITexture>("EggWashingPanel/Foam").alpha < 0.00111f);
        Assert.True(Find<UITexture>("EggWashingPanel/Dirt").alpha < 0.01f);
        Assert.False(Find<UIDragObject>("ShowerParent").enabled);
        Assert.Contains("sound: shower\nsound: shine\n", Output());

        // The brush is pressed before its drag, and the NextButton appears only during the 6 s
        // wait that follows.
        Tap("BrushParent/Brush", "OnShower1Pressed");
        Drag("BrushParent", "EggWashingPanel/Grass");
        Assert.Null(GameObject.Find("EggWashingPanel/NextButton"));
        Wait(6);
        Assert.True(Find<UITexture>("EggWashingPanel/Grass").alpha < 0.00111f);
        Assert.Contains("sound: brush\nsound: shine\n", Output());

        Tap("EggWashingPanel/NextButton", "OnNextButtonClicked");
        // Both the button's handler and the panel's are tapped; after the panel's, the decoration
        // panel is on top.
        Tap("EggWashingPanel", "OnNextButtonClicked");
        Assert.Equal("EggDecorationPanel", Panels().Last());
    }

    [Fact]
    public void DecorationPutsPicksOnTheEggAndDeletesThem()
    {
        Tap("MainMenu", "OnPlayButtonClicked");
        Tap("SelectionScene", "OnEggButtonClicked", "SelectionScene/Eggs/0");
        Tap("EggWashingPanel", "OnNextButtonClicked");
        GameManager game = Singleton<GameManager>.Instance;
        // 30 is the index held while nothing is picked, for all three kinds.
        Assert.Equal(new[] { 30, 30, 30 }, new[] { game.jewelryIndex, game.ribonMaskIndex, game.stickerIndex });

        Tap("EggDecorationPanel", "OnJewelrySelected", "JewelryGrid/2");
        Assert.Equal("2", TextureOf("EggDecorationPanel/Egg/Jewelry"));
        Assert.Equal(2, game.jewelryIndex);
        Tap("EggDecorationPanel", "OnRibonMaskButtonClicked");
        Assert.Equal(new[] { false, true, false }, Find<EggDecorationPanel>("EggDecorationPanel").sideGrids.Select(g => g.activeSelf));
        Tap("EggDecorationPanel", "OnRibonMaskSelected", "RibbonGrid/1");
        Assert.Equal(1, game.ribonMaskIndex);
        Tap("EggDecorationPanel", "OnStickersButtonClicked");
        Tap("EggDecorationPanel", "OnStickersSelected", "StickerGrid/0");
        Assert.Equal("0", TextureOf("EggDecorationPanel/Egg/Sticker"));
        // The Delete entry clears the sticker texture and returns its index to 30.
        Tap("EggDecorationPanel", "OnStickersSelected", "StickerGrid/Delete");
        Assert.Null(TextureOf("EggDecorationPanel/Egg/Sticker"));
        Assert.Equal(30, game.stickerIndex);

        Tap("EggDecorationPanel", "OnJewelryButtonClicked");
        // Locked jewelry 7 opens the popup and leaves the earlier pick, texture and index 2, on
        // the egg.
        Tap("EggDecorationPanel", "OnJewelrySelected", "JewelryGrid/7");
        Assert.Equal("WatchVideoPopUp", Panels().Last());
        Assert.Equal("Jewelry", Find<UILabel>("WatchVideoPopUp/ItemText").text);
        Assert.Equal("2", TextureOf("EggDecorationPanel/Egg/Jewelry"));
        Assert.Equal(2, game.jewelryIndex);

        Tap("WatchVideoPopUp", "OnCancelButtonClicked");
        // The jewelry and ribbon picks carry over onto the machine's egg.
        Tap("EggDecorationPanel", "OnNextButtonClciked");
        Assert.Equal("EggHatchingPanel", Panels().Last());
        Assert.Equal("2", TextureOf("Machine/Egg/Jewelry"));
        Assert.Equal("1", TextureOf("Machine/Egg/Ribbon"));
    }

    /// <summary>
    /// Egg 2 from the main menu with no decoration, the machine's steps, 7 s for its timer, the
    /// lock, 4 s, four taps to break the egg and 3 s to reach the final screen.
    /// </summary>
    void Hatch()
    {
        Tap("MainMenu", "OnPlayButtonClicked");
        Tap("SelectionScene", "OnEggButtonClicked", "SelectionScene/Eggs/2");
        Tap("EggWashingPanel", "OnNextButtonClicked");
        Tap("EggDecorationPanel", "OnNextButtonClciked");
        Tap("EggHatchingPanel", "OnMachineSet");
        Tap("EggHatchingPanel", "OnLockPressed");
        Tap("EggHatchingPanel", "OnStartButtonClicked");
        Wait(7);
        Tap("EggHatchingPanel", "OnLockOpen");
        Wait(4);
        for (int i = 0; i < 4; i++) Tap("EggHatchingPanel", "OnEggBreakClicked");
        Wait(3);
    }

    [Fact]
    public void HatchingRevealsAToyAndTheFinalScreenLeadsOn()
    {
        Output();
        Hatch();
        // The toy's texture name is its index, 0 to 26.
        int toy = int.Parse(TextureOf("FinalScreen/Toy"));
        Assert.InRange(toy, 0, 26);
        Assert.Contains("sound: toyShow\nsound: shine\nsound: final\n", Output());
        Assert.True(Find("FinalPhotoPanel/Character2").activeSelf);
        // Exactly one of the photo panel's expressions is active.
        Assert.Single(Find<FinalPhotoPanel>("FinalPhotoPanel").expressions, e => e.activeSelf);
        Assert.True(Find("AddToCollectionButton").activeSelf);

        // Sharing prints the screenshot text and shows the logos, which are gone 0.5 s later,
        // leaving the buttons.
        Tap("EggHatchingPanel", "OnShareButtonClicked");
        Assert.Contains("share: screenshot with \"Hey, Checkout this awesome Egg Surprise game, its just amazing.https://play.google.com/store/apps/details?id=" + Constants.GAME_BUNDLE_ID + "&hl=en\"", Output());
        Assert.True(Find("FinalScreen/Logos").activeSelf);
        Wait(0.5f);
        Assert.Null(GameObject.Find("FinalScreen/Logos"));
        Assert.True(Find("FinalScreen/Buttons").activeSelf);

        Tap("EggHatchingPanel", "OnRateUsButtonClicked");
        Assert.Equal("RateUs", Panels().Last());
        Tap("RateUs", "btnNotNow");
        Tap("EggHatchingPanel", "OnMapButtonClicked");
        Assert.Equal(new[] { "MainMenu", "SelectionScene" }, Panels());

        Hatch();
        Tap("EggHatchingPanel", "OnHomeButtonClicked");
        Assert.Equal(new[] { "MainMenu" }, Panels());

        Hatch();
        toy = int.Parse(TextureOf("FinalScreen/Toy"));
        // Saving toy n sets TOY_(n+1) to 1, so toy 0 goes under TOY_1, and opens the collection
        // over the main menu.
        Tap("EggHatchingPanel", "OnSaveToToyCollection");
        Assert.Equal(1, PlayerPrefs.GetInt("TOY_" + (toy + 1)));
        Assert.Equal(new[] { "MainMenu", "ToyCollectionPanel" }, Panels());
    }

    [Fact]
    public void AddButtonIsHiddenForAToyAlreadyCollected()
    {
        // All 27 keys are set, so whichever toy hatches is already collected.
        for (int i = 1; i <= 27; i++) PlayerPrefs.SetInt("TOY_" + i, 1);
        Hatch();
        Assert.Null(GameObject.Find("AddToCollectionButton"));
    }

    [Fact]
    public void ToyCollectionShowsEveryCollectedToy()
    {
        int[] collected = { 0, 9, 10, 11, 12, 13, 14, 26 };
        foreach (int toy in collected) PlayerPrefs.SetInt("TOY_" + (toy + 1), 1);
        Tap("MainMenu", "OnToyCollectionButtonClicked");
        GameObject[] toys = Find<ToyCollectionPanel>("ToyCollectionPanel").coloredToys;
        // coloredToys is active exactly at the collected indices and nowhere else among the 27.
        Assert.Equal(collected, Enumerable.Range(0, 27).Where(i => toys[i].activeSelf));

        Tap("ToyCollectionPanel", "OnMapButtonClicked");
        Assert.Equal(new[] { "MainMenu", "SelectionScene" }, Panels());
    }
}
