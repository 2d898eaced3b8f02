/*
 * Builds the game's scene in code. Build makes each top-level object inactive, adds its scripts
 * and fills their fields, builds one panel prefab per GameState under an inactive holder and wires
 * the advertisement events, and only then activates the top-level objects in creation order. The
 * panel builders reach the prefabs field through Panel and the Make, Texture, Box, Tool and Grid
 * helpers, so Build must set it before calling any of them. Load builds the scene and runs its
 * first frames, and OpenPanels reads the navigation controller's children.
 */
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Events;
using State = GameNavigationController.GameState;

/// <summary>
/// The game's scene as the Unity editor's scene and prefabs would hold it, built in code: the objects
/// that are always there, and the GameNavigationController with one panel prefab per GameState. Each
/// prefab holds what its script's fields need, in the order the code indexes them.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Holder of every panel prefab. It stays inactive, so the prefabs' own scripts never wake and
    /// only the copies that GameNavigationController instantiates run. Make dereferences it as the
    /// parent, so it must be set before any Panel call.
    /// </summary>
    static GameObject prefabs;

    /// <summary>Builds the scene; its objects wake in the order they are made, as a loaded scene's do.</summary>
    static void Build()
    {
        List<GameObject> roots = new List<GameObject>();
        // Root objects start inactive so that, as in Unity, their scripts' Awake waits until
        // activation, after Build has filled every field.
        GameObject Root(string name)
        {
            GameObject go = new GameObject(name);
            go.SetActive(false);
            roots.Add(go);
            return go;
        }

        prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);

        GameObject gameManager = Root("GameManager");
        gameManager.tag = "GameManager";
        gameManager.AddComponent<GameManager>();

        GameObject soundObject = Root("SoundManager");
        SoundManager sound = soundObject.AddComponent<SoundManager>();
        sound.inGameLoopAudioSource = soundObject.AddComponent<AudioSource>();
        sound.isMultipleSounds = true;
        // Every public AudioClip field gets a clip named after the field without "Sound"; a field
        // named clickSound would get a clip named click.
        foreach (var field in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            field.SetValue(sound, Clip(field.Name.Replace("Sound", "")));

        InAppPurchases purchases = Root("InAppPurchases").AddComponent<InAppPurchases>();
        Root("Purchaser").AddComponent<Purchaser>();

        GameObject shine = Root("EmitShineParticles");
        shine.AddComponent<EllipsoidParticleEmitter>();
        shine.AddComponent<AudioSource>().clip = Clip("shine");
        shine.AddComponent<EmitShineParticles>();

        DailyBonusZalvoVo bonus = Root("DailyBonusZalvoVo").AddComponent<DailyBonusZalvoVo>();
        // The six slots share one index across hours, names and textures, and each texture path is
        // an icon that the matching decoration grid also loads.
        bonus.DBitemsCount = 6;
        bonus.hoursSlots = new[] { 24, 24, 24, 24, 24, 24 };
        bonus.itemsName = new[] { "Jewelry", "Ribbon", "Sticker", "Jewelry", "Ribbon", "Sticker" };
        bonus.itemsTextures = new[] { "Jewelry/20", "RibbonsMask/13", "Stickers/9", "Jewelry/19", "RibbonsMask/12", "Stickers/8" }
            .Select(Resources.Load<Texture2D>).ToArray();

        GameObject boxObject = Root("SurprizeBox");
        boxObject.AddComponent<UITexture>();
        // The box's scale tween starts from zero and ends at the default scale of one.
        boxObject.AddComponent<TweenScale>().from = new Vector3(0, 0, 0);
        SurprizeBox box = boxObject.AddComponent<SurprizeBox>();
        box.categoriesText = new string[0];
        box.categoriesTextures = new Texture[0];

        GameNavigationController navigation = Root("GameNavigationController").AddComponent<GameNavigationController>();
        // PushPanel indexes this array by the GameState number, so the fourteen entries must stay
        // in the enum's order. StoreCongratsPopup and Congratulations are two copies of the same
        // popup under different names.
        navigation.panelPrefabs = new[]
        {
            MainMenu(), SelectionScene(), EggWashingPanel(), EggDecorationPanel(), EggHatchingPanel(), ToyCollectionPanel(),
            Store(), Congratulations("StoreCongratsPopup"), Congratulations("Congratulations"), RateUs(),
            Panel<PrivacyPolicyPanel>("PrivacyPolicy").gameObject, Panel<UIWidget>("DailyBonusPopup").gameObject,
            WatchVideoPopUp(), Panel<TryLaterVideoPopup>("TryLaterVideoPopup").gameObject
        };

        GameObject adsObject = Root("AdvertisementManager");
        AdvertisementManager ads = adsObject.AddComponent<AdvertisementManager>();
        // Events gives the ad four fresh UnityEvents, so listeners can be added straight away.
        ads.videoAD = Events(new AdvertisementManager.unityVideoAds { androidID = "video-android" });
        // A watched video calls RewardUser on both InAppPurchases and SurprizeBox; a failed one
        // pushes TryLaterVideoPopup onto the panel stack.
        ads.videoAD.ADWatched.AddListener(purchases.RewardUser);
        ads.videoAD.ADWatched.AddListener(box.RewardUser);
        ads.videoAD.ADFailed.AddListener(() => navigation.PushPanel(State.TryLaterVideoPopup));
        // One smart banner at the bottom for the main menu, and one interstitial each for the main
        // menu and for game over.
        ads.bannerADS = new[]
        {
            Events(new AdvertisementManager.admobBanners { androidID = "banner-mainmenu", MyADtype = AdvertisementManager.admobAds.adType.MAINMENU, isSmartBanner = true, BannerPosition = AdPosition.Bottom })
        };
        ads.interstitials = new[]
        {
            Events(new AdvertisementManager.admobInterstitials { androidID = "interstitial-mainmenu", myAdType = AdvertisementManager.admobAds.adType.MAINMENU }),
            Events(new AdvertisementManager.admobInterstitials { androidID = "interstitial-gameover", myAdType = AdvertisementManager.admobAds.adType.GAMEOVER })
        };

        Root("checking").AddComponent<checking>().admn = ads;

        // AdvertisementManager and checking are made last, so they wake after
        // GameNavigationController already holds its prefabs.
        foreach (GameObject root in roots) root.SetActive(true);
    }

    /// <summary>
    /// Builds the scene and runs its first two frames: the Starts of the scene's objects, then those of
    /// the MainMenu that GameNavigationController's Start opens.
    /// </summary>
    public static void Load()
    {
        Build();
        PlayerLoop.RunFrame();
        PlayerLoop.RunFrame();
    }

    /// <summary>The open panels, bottom first.</summary>
    public static IEnumerable<GameObject> OpenPanels()
    {
        // Children come in sibling order, which is push order because each Instantiate under a
        // parent goes last. A popped panel stays listed until Unity's deferred Destroy takes
        // effect at the end of the frame.
        foreach (Transform panel in GameNavigationController.Instance.transform) yield return panel.gameObject;
    }

    static GameObject MainMenu()
    {
        MainMenuPanel panel = Panel<MainMenuPanel>("MainMenu");
        panel.soundOn = Make("SoundOn", panel.gameObject);
        // Sound on starts shown and sound off hidden; of the three egg animations, only the first
        // runs.
        panel.soundOff = Make("SoundOff", panel.gameObject, false);
        panel.charactersEggs = Enumerable.Range(0, 3).Select(i =>
        {
            UI2DSpriteAnimation animation = Make("EggAnimation" + i, panel.gameObject).AddComponent<UI2DSpriteAnimation>();
            animation.enabled = i == 0;
            return animation;
        }).ToArray();
        return panel.gameObject;
    }

    static GameObject SelectionScene()
    {
        SelectionScreenPanel panel = Panel<SelectionScreenPanel>("SelectionScene");
        panel.baloon = Make("Balloon", panel.gameObject).AddComponent<TweenPosition>();
        // Nine egg buttons with icons Egg/0 to Egg/8 and no Delete button.
        panel.eggsInGrid = Grid("Eggs", panel.gameObject, 9, "Egg/", false);
        return panel.gameObject;
    }

    static GameObject EggWashingPanel()
    {
        EggWashingPanel panel = Panel<EggWashingPanel>("EggWashingPanel");
        GameObject root = panel.gameObject;
        panel.eggTextures = Texture("Egg", root);
        UITexture dirt = Texture("Dirt", root);
        // The dirt sits above centre at (0, 60) and the grass below at (0, -60), each with a solid
        // square collider of 100 and its own tag.
        Box(At(dirt.gameObject, 0, 60), 100, false).tag = "Dirt";
        UITexture grass = Texture("Grass", root);
        Box(At(grass.gameObject, 0, -60), 100, false).tag = "Grass";
        UITexture foam = Texture("Foam", root);
        foam.alpha = 0;
        UIProgressBar progress = Make("ProgressBar", root).AddComponent<UIProgressBar>();
        // The two gestures start hidden and are shared with Shower1, Brush and Drop below.
        GameObject showerGesture = Texture("ShowerGesture", root, null, false).gameObject;
        GameObject brushGesture = Texture("BrushGesture", root, null, false).gameObject;

        // Tools sit in a row at y -250. The bottle at x -300 starts draggable, while the shower at
        // 0 and the brush at 300 start with drag and collider off.
        GameObject bottleParent = Tool("BottleParent", root, -300, true);
        UITexture bottle = Texture("Bottle", bottleParent);
        Box(bottle.gameObject, 80, true);
        // The rotation tween ends tilted -60 degrees about z.
        bottle.gameObject.AddComponent<TweenRotation>().to = new Vector3(0, 0, -60);
        Lotion lotion = bottle.gameObject.AddComponent<Lotion>();
        lotion.lotionBottleParent = bottleParent;
        lotion.lotionOtherObj = At(Make("BottleOverDirt", root), -60, 160);
        lotion.gesture = Texture("BottleGesture", bottleParent).gameObject;

        // The drop parent starts hidden at (-60, 300), where its fall begins, and the fall ends at
        // (0, 60) on the dirt; the tween and the ToolController both start disabled.
        GameObject dropParent = At(Make("DropParent", root, false), -60, 300);
        dropParent.AddComponent<ToolController>().enabled = false;
        TweenPosition fall = dropParent.AddComponent<TweenPosition>();
        fall.from = new Vector3(-60, 300);
        fall.to = new Vector3(0, 60);
        fall.enabled = false;
        lotion.lotionDropParent = dropParent;
        UITexture dropTexture = Texture("Drop", dropParent);
        Box(dropTexture.gameObject, 40, true);
        Drop drop = dropTexture.gameObject.AddComponent<Drop>();
        drop.DropParent = dropParent;
        drop.gesture = Texture("DropGesture", dropParent).gameObject;
        drop.bubbles = Make("Bubbles", dropParent).AddComponent<EllipsoidParticleEmitter>();

        GameObject showerParent = Tool("ShowerParent", root, 0, false);
        UITexture tableShower = Texture("Shower", showerParent);
        Box(tableShower.gameObject, 80, true);
        Shower1 shower = tableShower.gameObject.AddComponent<Shower1>();
        shower.showerParent = showerParent;
        shower.tableShower = tableShower;
        shower.screenShower = Texture("ScreenShower", showerParent);
        // Only the table shower shows at first; the screen shower's widget is disabled.
        shower.screenShower.enabled = false;
        shower.gesture = showerGesture;
        shower.brushGesture = brushGesture;
        shower.showerDrops = Make("ShowerDrops", showerParent).AddComponent<EllipsoidParticleEmitter>();

        GameObject brushParent = Tool("BrushParent", root, 300, false);
        UITexture brushTexture = Texture("Brush", brushParent);
        Box(brushTexture.gameObject, 80, true);
        Brush brush = brushTexture.gameObject.AddComponent<Brush>();
        brush.brushParent = brushParent;
        brush.gesture = brushGesture;
        brush.hairDrops = Make("HairDrops", brushParent).AddComponent<EllipsoidParticleEmitter>();

        GameObject next = Make("NextButton", root, false);
        panel.tableObjects = new[] { bottle, tableShower, brushTexture };
        // Drop, Shower1 and Brush share one foam widget and one progress bar, so all three tools
        // work on the same bar.
        drop.lotionFoam = shower.lotionFoam = foam;
        drop.lotionBottle = bottle;
        drop.shower = tableShower;
        drop.showerParent = shower.showerParent;
        drop.showerGesture = showerGesture;
        drop.progressBar = shower.progressBar = brush.progressBar = progress;
        shower.dirt = dirt;
        shower.brushParent = brushParent;
        shower.brush = brushTexture;
        brush.grass = grass;
        brush.nextButton = next;
        return root;
    }

    static GameObject EggDecorationPanel()
    {
        EggDecorationPanel panel = Panel<EggDecorationPanel>("EggDecorationPanel");
        GameObject root = panel.gameObject;
        panel.eggTextures = Texture("Egg", root);
        // Jewelry, ribbon and sticker are children of the egg texture, so they move with it and
        // hide when it is deactivated.
        panel.jewelry = Texture("Jewelry", panel.eggTextures.gameObject);
        panel.ribon = Texture("Ribbon", panel.eggTextures.gameObject);
        panel.stickers = Texture("Sticker", panel.eggTextures.gameObject);
        // The grids hold 21 jewelry, 15 ribbon and 10 sticker buttons, and each grid ends in a
        // Delete child.
        panel.jewelryInGrid = Grid("JewelryGrid", root, 21, "Jewelry/", true);
        panel.ribbonsInGrid = Grid("RibbonGrid", root, 15, "RibbonsMask/", true);
        panel.stickerInGrid = Grid("StickerGrid", root, 10, "Stickers/", true);
        // Each grid object is found as the parent of its first button, so every grid needs at
        // least one. sideGrids keeps the jewelry, ribbon, sticker order, and only the jewelry grid
        // starts shown.
        panel.sideGrids = new[] { panel.jewelryInGrid, panel.ribbonsInGrid, panel.stickerInGrid }.Select(g => g[0].transform.parent.gameObject).ToArray();
        panel.sideGrids[1].SetActive(false);
        panel.sideGrids[2].SetActive(false);
        return root;
    }

    static GameObject EggHatchingPanel()
    {
        EggHatchingPanel panel = Panel<EggHatchingPanel>("EggHatchingPanel");
        GameObject root = panel.gameObject;
        panel.machinePanel = Make("MachinePanel", root);
        // Four TweenPosition components share the machine panel object.
        for (int i = 0; i < 4; i++) panel.machinePanel.AddComponent<TweenPosition>();
        panel.machine = Make("Machine", panel.machinePanel).AddComponent<TweenRotation>();
        // There are eight machine parts, all active except Part5 and Part7. Parts 0, 1, 3 and 4
        // rotate, and part 2 moves and has a solid collider of 50 that starts disabled.
        panel.machineObjects = Enumerable.Range(0, 8).Select(i => Make("Part" + i, panel.machine.gameObject, i != 5 && i != 7)).ToArray();
        foreach (int i in new[] { 0, 1, 3, 4 }) panel.machineObjects[i].AddComponent<TweenRotation>();
        panel.machineObjects[2].AddComponent<TweenPosition>();
        Box(panel.machineObjects[2], 50, false).enabled = false;
        panel.egg = Texture("Egg", panel.machine.gameObject).gameObject;
        panel.jewelry = Texture("Jewelry", panel.egg);
        panel.ribon = Texture("Ribbon", panel.egg);
        panel.stickers = Texture("Sticker", panel.egg);
        // The hatching egg and its two pieces start hidden. The egg tints to (1, 0.8, 0.8) and has
        // a disabled collider, like the first piece, which falls to (0, -400); both pieces fade to
        // alpha 0.
        panel.eggHatch = new[] { "HatchingEgg", "Piece1", "Piece2" }.Select(name => Texture(name, root, null, false).gameObject).ToArray();
        panel.eggHatch[0].AddComponent<TweenColor>().to = new Color(1, 0.8f, 0.8f);
        Box(panel.eggHatch[0], 100, false).enabled = false;
        Box(panel.eggHatch[1], 100, false).enabled = false;
        panel.eggHatch[1].AddComponent<TweenPosition>().to = new Vector3(0, -400);
        foreach (GameObject piece in panel.eggHatch.Skip(1)) piece.AddComponent<TweenAlpha>().to = 0;
        panel.startButton = Make("StartButton", root, false);
        panel.gestureLock = Make("GestureLock", root, false);
        panel.gestureEgg = Make("GestureEgg", root, false);
        panel.starbrust = Make("Starburst", root, false);
        panel.animationSmoke = Make("Smoke", root, false);
        panel.uiPanel = Make("UIPanel", root);

        panel.finalScreenPanel = Make("FinalScreen", root, false);
        panel.toyTexture = Texture("Toy", panel.finalScreenPanel);
        FinalPhotoPanel photo = Make("FinalPhotoPanel", panel.finalScreenPanel).AddComponent<FinalPhotoPanel>();
        // The nine hidden characters use textures Egg/0 to Egg/8, the same icons as the nine
        // selection eggs, so character i matches egg i.
        photo.characters = Enumerable.Range(0, 9).Select(i => Texture("Character" + i, photo.gameObject, Resources.Load<Texture>("Egg/" + i), false).gameObject).ToArray();
        photo.expressions = Enumerable.Range(0, 4).Select(i => Make("Expression" + i, photo.gameObject, false)).ToArray();
        photo.balloons = Enumerable.Range(0, 10).Select(i => Make("Balloon" + i, photo.gameObject).AddComponent<TweenPosition>()).ToArray();
        panel.addToToyCollectionButton = Make("AddToCollectionButton", panel.finalScreenPanel);
        panel.logos = Make("Logos", panel.finalScreenPanel, false);
        panel.buttons = Make("Buttons", panel.finalScreenPanel);
        return root;
    }

    static GameObject ToyCollectionPanel()
    {
        ToyCollectionPanel panel = Panel<ToyCollectionPanel>("ToyCollectionPanel");
        // Twenty-seven hidden toys, Toy0 to Toy26, are textured from Toys/0 to Toys/26.
        panel.coloredToys = Enumerable.Range(0, 27).Select(i => Texture("Toy" + i, panel.gameObject, Resources.Load<Texture>("Toys/" + i), false).gameObject).ToArray();
        return panel.gameObject;
    }

    static GameObject Store()
    {
        StorePanel panel = Panel<StorePanel>("Store");
        panel.itemsTextures = new[] { Art("Category1"), Art("Category2"), Art("Category3") };
        // Range(1, 3) yields 1, 2 and 3, so the buttons are WatchVideo1 to WatchVideo3, each a
        // texture with a UIButton and a collider, stored by its UITexture.
        panel.watchVideoButtons = Enumerable.Range(1, 3).Select(i => Button("WatchVideo" + i, panel.gameObject, Art("WatchVideo")).GetComponent<UITexture>()).ToArray();
        panel.buyButton = Button("BuyButton", panel.gameObject, Art("Buy"));
        panel.watchButtonGreyed = Art("WatchVideoGreyed");
        panel.buyButtonGreyed = Art("BuyGreyed");
        return panel.gameObject;
    }

    static GameObject Congratulations(string name)
    {
        StoreCongratzPopup popup = Panel<StoreCongratzPopup>(name);
        // TweenAlpha works on the root's UIWidget, which Panel adds before the script.
        popup.gameObject.AddComponent<TweenAlpha>().to = 0;
        return popup.gameObject;
    }

    static GameObject RateUs()
    {
        RateScript panel = Panel<RateScript>("RateUs");
        panel.emptyStar = Art("StarEmpty");
        panel.fullStar = Art("StarFull");
        panel.starsRoot = Make("Stars", panel.gameObject);
        // Five stars named 1 to 5, all starting with the empty star texture.
        for (int i = 1; i <= 5; i++) Texture(i.ToString(), panel.starsRoot, panel.emptyStar);
        return panel.gameObject;
    }

    static GameObject WatchVideoPopUp()
    {
        WatchVideoPopup panel = Panel<WatchVideoPopup>("WatchVideoPopUp");
        panel.itemToUnlockTexture = Texture("ItemTexture", panel.gameObject);
        panel.itemToUnloclText = Make("ItemText", panel.gameObject).AddComponent<UILabel>();
        return panel.gameObject;
    }

    static T Panel<T>(string name) where T : Component
    {
        GameObject root = Make(name, prefabs);
        // Every panel root gets a UIWidget before its script; when the script is UIWidget itself,
        // adding one first would give the root two.
        if (typeof(T) != typeof(UIWidget)) root.AddComponent<UIWidget>();
        return root.AddComponent<T>();
    }

    static GameObject Make(string name, GameObject parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        // active sets only the object's own flag; under the inactive holder, nothing wakes either
        // way.
        go.SetActive(active);
        go.transform.parent = parent.transform;
        return go;
    }

    static GameObject At(GameObject go, float x, float y)
    {
        go.transform.localPosition = new Vector3(x, y);
        return go;
    }

    static UITexture Texture(string name, GameObject parent, Texture texture = null, bool active = true)
    {
        UITexture widget = Make(name, parent, active).AddComponent<UITexture>();
        widget.mainTexture = texture;
        return widget;
    }

    static UIButton Button(string name, GameObject parent, Texture texture)
    {
        UIButton button = Texture(name, parent, texture).gameObject.AddComponent<UIButton>();
        // Buttons get a solid 80 square collider so they can be hit.
        Box(button.gameObject, 80, false);
        return button;
    }

    static BoxCollider Box(GameObject go, float size, bool trigger)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        // The collider is a square of the given size, one unit deep.
        box.size = new Vector3(size, size, 1);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>A washing tool's parent at the table: drag, collider and ToolController, free or not yet.</summary>
    static GameObject Tool(string name, GameObject root, float x, bool free)
    {
        // All tools share the table row at y -250. free sets both the drag and the collider, so a
        // tool that isn't free can neither be dragged nor hit.
        GameObject parent = At(Make(name, root), x, -250);
        parent.AddComponent<UIDragObject>().enabled = free;
        Box(parent, 80, false).enabled = free;
        parent.AddComponent<ToolController>();
        return parent;
    }

    /// <summary>Buttons named "0".."count-1" with their icon and a lock overlay as child 0; "Delete" last when asked.</summary>
    static GameObject[] Grid(string name, GameObject root, int count, string icons, bool delete)
    {
        GameObject grid = Make(name, root);
        GameObject[] buttons = Enumerable.Range(0, count).Select(i =>
        {
            // For count 9 and "Egg/", buttons 0 to 8 load Egg/0 to Egg/8; the Lock made right
            // after each one is that button's child 0.
            GameObject button = Texture(i.ToString(), grid, Resources.Load<Texture>(icons + i)).gameObject;
            Make("Lock", button);
            return button;
        }).ToArray();
        // Delete comes after the buttons, so it is the grid's last child, and it is not in the
        // returned array.
        if (delete) Make("Delete", grid);
        return buttons;
    }

    /// <summary>
    /// 44100 samples of one channel at 44100 Hz make a one-second clip.
    /// </summary>
    static AudioClip Clip(string name) { return AudioClip.Create(name, 44100, 1, 44100, false); }

    /// <summary>
    /// A blank 90 by 90 texture carrying only a name, not loaded from Resources.
    /// </summary>
    static Texture Art(string name) { return new Texture2D(90, 90) { name = name }; }

    static T Events<T>(T ad) where T : AdvertisementManager.advertisement
    {
        ad.ADWatched = new UnityEvent();
        ad.ADSkipped = new UnityEvent();
        ad.ADFailed = new UnityEvent();
        ad.ADClosed = new UnityEvent();
        return ad;
    }
}
