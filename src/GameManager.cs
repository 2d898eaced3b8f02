/*
 * Holds game-wide state: a single instance tagged "GameManager" survives scene loads and keeps the
 * selection indices and pause flags. On Awake it loads four item dictionaries from DataProvider,
 * and it exposes 27 toy flags that read and write PlayerPrefs directly. Pausing works through
 * Time.timeScale, so anything driven by scaled time or physics stops with it. InAppPurchases
 * reaches this instance through Singleton<GameManager>.Instance to unlock every item in the
 * dictionaries.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager : Singleton<GameManager> {

    /////////////////////////////Variables////////////////////
    public Player player;
    /// <summary>
    /// Plain fields with no persistence: they reset when the process restarts, even though the
    /// object survives scene loads.
    /// </summary>
    public bool onUnlockCharacterClicked;
    public int characterSelectionIndex;
    public int jewelryIndex;
    public int ribonMaskIndex;
    public int stickerIndex; 


    /// <summary>
    /// Each constant is both the flag's identity and its PlayerPrefs key, so changing a value
    /// orphans any flag already saved under the old key.
    /// </summary>
    public const string TOY_1 = "TOY_1";
    public const string TOY_2 = "TOY_2";
    public const string TOY_3 = "TOY_3";
    public const string TOY_4 = "TOY_4";
    public const string TOY_5 = "TOY_5";
    public const string TOY_6 = "TOY_6";
    public const string TOY_7 = "TOY_7";
    public const string TOY_8 = "TOY_8";
    public const string TOY_9 = "TOY_9";
    public const string TOY_10 = "TOY_10";
    public const string TOY_11 = "TOY_11";
    public const string TOY_12 = "TOY_12";
    public const string TOY_13 = "TOY_13";
    public const string TOY_14 = "TOY_14";
    public const string TOY_15 = "TOY_15";
    public const string TOY_16 = "TOY_16";
    public const string TOY_17 = "TOY_17";
    public const string TOY_18 = "TOY_18";
    public const string TOY_19 = "TOY_19";
    public const string TOY_20 = "TOY_20";
    public const string TOY_21 = "TOY_21";
    public const string TOY_22 = "TOY_22";
    public const string TOY_23 = "TOY_23";
    public const string TOY_24 = "TOY_24";
    public const string TOY_25 = "TOY_25";
    public const string TOY_26 = "TOY_26";
    public const string TOY_27 = "TOY_27";

    /// <summary>
    /// All 27 toy properties follow this pattern. No field backs them, so every get and set goes
    /// straight to PlayerPrefs, and the value is shared with anything else that reads the same key.
    /// </summary>
    public bool Toy1
    {
        get
        {
            // Any stored integer other than 0 reads as true, and a missing key reads as false
            // through the default of 0.
            return PlayerPrefs.GetInt(TOY_1, 0) == 0 ? false : true; 
        }
        set
        {
            // Writing does not call PlayerPrefs.Save; InAppPurchases flushes with PlayerPrefs.Save
            // after its own changes.
            PlayerPrefs.SetInt(TOY_1, value ? 1 : 0);
        }
    }

    public bool Toy2
    {
        get
        {
            return PlayerPrefs.GetInt(TOY_2, 0) == 0 ? false : true; 
        }
        set
        {
            PlayerPrefs.SetInt(TOY_2, value ? 1 : 0);
        }
    }

    public bool Toy3
    {
        get
        {
            return PlayerPrefs.GetInt(TOY_3, 0) == 0 ? false : true; 
        }
        set
        {
            PlayerPrefs.SetInt(TOY_3, value ? 1 : 0);
        }
    }

    public bool Toy4
    {
        get
        {
            return PlayerPrefs.GetInt(TOY_4, 0) == 0 ? false : true; 
        }
        set
        {
            PlayerPrefs.SetInt(TOY_4, value ? 1 : 0);
        }
    }

    public bool Toy5
    {
        get
        {
            return PlayerPrefs.GetInt(TOY_5, 0) == 0 ? false : true; 
        }
        set
        {
            PlayerPrefs.SetInt(TOY_5, value ? 1 : 0);
        }
    }

    public bool Toy6
    {
        get
        {
            return PlayerPrefs.GetInt(TOY_6, 0) == 0 ? false : true; 
        }
        set
        {
            PlayerPrefs.SetInt(TOY_6, value ? 1 : 0);
        }
    }

    public bool Toy7
    {
        get
        {
            return PlayerPrefs.GetInt(TOY_7, 0) == 0 ? false : true; 
        }
        set
        {
            PlayerPrefs.SetInt(TOY_7, value ? 1 : 0);
        }
    }

    public bool Toy8
    {
        get
        {
            return PlayerPrefs.GetInt(TOY_8, 0) == 0 ? false : true; 
        }
        set
        {
            PlayerPrefs.SetInt(TOY_8, value ? 1 : 0);
        }
    }

    public bool Toy9
    {
        get
        {
            return PlayerPrefs.GetInt(TOY_9, 0) == 0 ? false : true; 
        }
        set
        {
            PlayerPrefs.SetInt(TOY_9, value ? 1 : 0);
        }
    }

    public bool Toy10
    {
        get
        {
            return PlayerPrefs.GetInt(TOY_10, 0) == 0 ? false : true; 
        }
        set
        {
            PlayerPrefs.SetInt(TOY_10, value ? 1 : 0);
        }
    }

    public bool Toy11
    {
        get
        {
            return PlayerPrefs.GetInt(TOY_11, 0) == 0 ? false : true; 
        }
        set
        {
            PlayerPrefs.SetInt(TOY_11, value ? 1 : 0);
        }
    }

    public bool Toy12
    {
        get
        {
            return PlayerPrefs.GetInt(TOY_12, 0) == 0 ? false : true; 
        }
        set
        {
            PlayerPrefs.SetInt(TOY_12, value ? 1 : 0);
        }
    }

    public bool Toy13
    {
        get
        {
            return PlayerPrefs.GetInt(TOY_13, 0) == 0 ? false : true; 
        }
        set
        {
            PlayerPrefs.SetInt(TOY_13, value ? 1 : 0);
        }
    }

    public bool Toy14
    {
        get
        {
            return PlayerPrefs.GetInt(TOY_14, 0) == 0 ? false : true; 
        }
        set
        {
            PlayerPrefs.SetInt(TOY_14, value ? 1 : 0);
        }
    }

    public bool Toy15
    {
        get
        {
            return PlayerPrefs.GetInt(TOY_15, 0) == 0 ? false : true; 
        }
        set
        {
            PlayerPrefs.SetInt(TOY_15, value ? 1 : 0);
        }
    }

    public bool Toy16
    {
        get
        {
            return PlayerPrefs.GetInt(TOY_16, 0) == 0 ? false : true; 
        }
        set
        {
            PlayerPrefs.SetInt(TOY_16, value ? 1 : 0);
        }
    }

    public bool Toy17
    {
        get
        {
            return PlayerPrefs.GetInt(TOY_17, 0) == 0 ? false : true; 
        }
        set
        {
            PlayerPrefs.SetInt(TOY_17, value ? 1 : 0);
        }
    }

    public bool Toy18
    {
        get
        {
            return PlayerPrefs.GetInt(TOY_18, 0) == 0 ? false : true; 
        }
        set
        {
            PlayerPrefs.SetInt(TOY_18, value ? 1 : 0);
        }
    }

    public bool Toy19
    {
        get
        {
            return PlayerPrefs.GetInt(TOY_19, 0) == 0 ? false : true; 
        }
        set
        {
            PlayerPrefs.SetInt(TOY_19, value ? 1 : 0);
        }
    }

    public bool Toy20
    {
        get
        {
            return PlayerPrefs.GetInt(TOY_20, 0) == 0 ? false : true; 
        }
        set
        {
            PlayerPrefs.SetInt(TOY_20, value ? 1 : 0);
        }
    }

    public bool Toy21
    {
        get
        {
            return PlayerPrefs.GetInt(TOY_21, 0) == 0 ? false : true; 
        }
        set
        {
            PlayerPrefs.SetInt(TOY_21, value ? 1 : 0);
        }
    }

    public bool Toy22
    {
        get
        {
            return PlayerPrefs.GetInt(TOY_22, 0) == 0 ? false : true; 
        }
        set
        {
            PlayerPrefs.SetInt(TOY_22, value ? 1 : 0);
        }
    }

    public bool Toy23
    {
        get
        {
            return PlayerPrefs.GetInt(TOY_23, 0) == 0 ? false : true; 
        }
        set
        {
            PlayerPrefs.SetInt(TOY_23, value ? 1 : 0);
        }
    }

    public bool Toy24
    {
        get
        {
            return PlayerPrefs.GetInt(TOY_24, 0) == 0 ? false : true; 
        }
        set
        {
            PlayerPrefs.SetInt(TOY_24, value ? 1 : 0);
        }
    }

    public bool Toy25
    {
        get
        {
            return PlayerPrefs.GetInt(TOY_25, 0) == 0 ? false : true; 
        }
        set
        {
            PlayerPrefs.SetInt(TOY_25, value ? 1 : 0);
        }
    }

    public bool Toy26
    {
        get
        {
            return PlayerPrefs.GetInt(TOY_26, 0) == 0 ? false : true; 
        }
        set
        {
            PlayerPrefs.SetInt(TOY_26, value ? 1 : 0);
        }
    }

    public bool Toy27
    {
        get
        {
            return PlayerPrefs.GetInt(TOY_27, 0) == 0 ? false : true; 
        }
        set
        {
            PlayerPrefs.SetInt(TOY_27, value ? 1 : 0);
        }
    }

    /// <summary>
    /// Mirrors the timeScale change made by PauseGame and UnPauseGame. Writing it directly does not
    /// pause anything.
    /// </summary>
    public bool isPaused;
    public bool isSoundPaused;
    /// <summary>
    /// Filled in Awake from DataProvider and changed in place by InAppPurchases, which clears
    /// isLocked on every entry after a full purchase.
    /// </summary>
    public Dictionary<string, BaseItem> jewelryDictionary;
    public Dictionary<string, BaseItem> ribbonDictionary;
    public Dictionary<string, BaseItem> stickerDictionary;
    public Dictionary<string, BaseItem> eggsDictionary;

    public void PauseGame()
    {
        isPaused = true;
        // With a timeScale of 0, FixedUpdate and physics triggers stop. The OnTriggerStay progress
        // in the tool scripts therefore freezes, as do Invoke delays such as the Lotion sequence.
        Time.timeScale = 0;
    }

    public void UnPauseGame()
    {
        isPaused = false;
        // Always restores 1, not whatever scale was in effect before pausing.
        Time.timeScale = 1;
    }

    void Awake()
    {
        // Counts every active object carrying the tag, this one included, so a second manager
        // arriving with a new scene sees 2 and removes itself.
        if (GameObject.FindGameObjectsWithTag("GameManager").Length > 1)
        {
            // Destroy takes effect at the end of the frame, so the rest of Awake still runs on the
            // duplicate, including the dictionary loads below.
            Destroy(this.gameObject);
        }
        else
        {
            DontDestroyOnLoad(this.gameObject);
        }

        // Goes through the singleton accessor rather than this, so on a duplicate it touches
        // whatever instance the accessor returns.
        Singleton<GameManager>.Instance.isSoundPaused = false;

        // Loaded once per manager instance. Until Awake has run these are null, and the unlock
        // loops in InAppPurchases would throw.
        jewelryDictionary = DataProvider.GetJewelryDictionary();
        ribbonDictionary = DataProvider.GetRibbonDictionary();
        stickerDictionary = DataProvider.GetStickerDictionary();
        eggsDictionary = DataProvider.GetEggsDictionary();

    }

    public void OnDestroy()
    {
        // The quitting flag is raised only when no tagged manager remains, so destroying a
        // duplicate leaves it unset.
        if (GameObject.FindGameObjectsWithTag("GameManager").Length < 1)
        {
            // Set through the type name, so it is a static flag shared across
            // Singleton<GameManager>.
            Singleton<GameManager>.applicationIsQuitting = true;  
        }
    }

    public void ShowMoreApps()
    {
    }
}
