/*
 * Checks the rules the other tests lean on: an unlock kept per catalogue and key once PlayerPrefs
 * is saved and the game reset, PopMenuToState stopping at its state, and every GameState pushing a
 * panel of its own name that starts without logging an error.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using State = GameNavigationController.GameState;

/// <summary>The rules the jobs rest on: a saved unlock, the panel stack, every panel's start.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void UnlockLastsInACatalogueBuiltAnewAfterPlayerPrefsIsReadAgain()
    {
        // Sticker 6 stays unlocked in a dictionary built after Save and Reset, while sticker 7 and
        // jewelry 6, of the same key, stay locked.
        DataProvider.GetStickerDictionary()["6"].isLocked = false;
        PlayerPrefs.Save();
        PlayerLoop.Reset();
        Assert.False(DataProvider.GetStickerDictionary()["6"].isLocked);
        Assert.True(DataProvider.GetStickerDictionary()["7"].isLocked);
        Assert.True(DataProvider.GetJewelryDictionary()["6"].isLocked);
    }

    [Fact]
    public void PopMenuToStatePopsDownToThatStateAndNoFurther()
    {
        GameNavigationController navigation = GameNavigationController.Instance;
        navigation.PushPanel(State.SelectionScene);
        navigation.PushPanel(State.EggWashingPanel);
        navigation.PushPanel(State.EggDecorationPanel);
        navigation.PopMenuToState(State.SelectionScene);
        Assert.Equal(new[] { "MainMenu", "SelectionScene" }, Panels());
        // Popping to the state already on top changes nothing.
        navigation.PopMenuToState(State.SelectionScene);
        Assert.Equal(new[] { "MainMenu", "SelectionScene" }, Panels());
    }

    [Fact]
    public void EveryPanelOpensAndStarts()
    {
        // Gives the video popup a texture before its turn comes; its height of 90 is checked after
        // the loop.
        Singleton<InAppPurchases>.Instance.itemToUnlockTexture = Resources.Load<Texture>("Egg/3");
        foreach (State state in Enum.GetValues<State>())
        {
            GameNavigationController.Instance.PushPanel(state);
            PlayerLoop.RunFrame();
            Assert.Equal(state.ToString(), Panels().Last());
            Assert.Empty(PlayerLoop.Errors);
        }
        Assert.Equal(90, Find<UITexture>("WatchVideoPopUp/ItemTexture").height);
    }
}
