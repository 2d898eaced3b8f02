/*
 * Runs a six-item daily bonus whose progress lives in PlayerPrefs under a last-opened timestamp
 * and an index of the next item to unlock. Start builds the item list from GameManager
 * dictionaries, then makes three calls in a set order. InitializeDailyGameBonus seeds the
 * timestamp on first run. IsBonusReady advances the index once enough hours have passed.
 * UnlockDailyBonusItems clears isLocked on every item below the stored index. Each unlock
 * schedules a local notification for the next item and shows a congratulations panel two seconds
 * later.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DailyBonusZalvoVo : MonoBehaviour {
	
	static DailyBonusZalvoVo instance;
	// keys for stored data
	private const string GAME_LAST_OPENED = "GameLastOpened";	
	private const string Daily_Bonus_Index = "DailyBonusIndex";
	
	public int[] hoursSlots;
	public string[] itemsName;
	public Texture2D[] itemsTextures;
	
	public int DBitemsCount;

	List<BaseItem> dailyBonusItems;
	
	/// <summary>
	/// Lazily finds the scene's component on first access; the setter lets callers replace or clear
	/// the cached reference.
	/// </summary>
	public static DailyBonusZalvoVo Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<DailyBonusZalvoVo>();
			}
			return instance;
		}
		set
		{
			instance = value;
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		// The add order fixes each item's bonus index, which must line up with hoursSlots,
		// itemsName and itemsTextures, and DBitemsCount must not exceed the six entries added
		// here.
		dailyBonusItems = new List<BaseItem> ();
		AddDailyBonusItem (Singleton<GameManager>.Instance.jewelryDictionary ["20"]);
		AddDailyBonusItem (Singleton<GameManager>.Instance.ribbonDictionary ["13"]);
		AddDailyBonusItem (Singleton<GameManager>.Instance.stickerDictionary ["9"]);
		AddDailyBonusItem (Singleton<GameManager>.Instance.jewelryDictionary ["19"]);
		AddDailyBonusItem (Singleton<GameManager>.Instance.ribbonDictionary ["12"]);
		AddDailyBonusItem (Singleton<GameManager>.Instance.stickerDictionary ["8"]);
		
		// IsBonusReady must run before UnlockDailyBonusItems so an index it just advanced is
		// unlocked in the same Start.
		InitializeDailyGameBonus ();
		IsBonusReady ();
		UnlockDailyBonusItems ();
	}
	
	
	void InitializeDailyGameBonus ()
	{
		DateTime currentTime = DateTime.Now;
		// With no stored value the default is the current time, so the round-tripped string equals
		// now and the save path runs, resetting progress on a first launch.
		if(Convert.ToDateTime(PlayerPrefs.GetString(GAME_LAST_OPENED,currentTime.ToString())).ToString().CompareTo(currentTime.ToString()) == 0)
		{
			SaveCurrentTime();
		}
	}
	
	void SaveCurrentTime ()
	{
		PlayerPrefs.SetString (GAME_LAST_OPENED, DateTime.Now.ToString ());
		// Starting the index at 0 makes item 0 the first bonus, waiting hoursSlots[0] hours from
		// this timestamp.
		PlayerPrefs.SetInt (Daily_Bonus_Index, 0);
		PlayerPrefs.Save ();
		ScheduleDailyBonusNotification ("Congratulations", "You have just unlocked " + itemsName [0] + ". Play " + Constants.GAME_NAME + " daily to unlock more items", hoursSlots [0]);
	}
	
	public void IsBonusReady ()
	{
		DateTime currentTime = DateTime.Now;
		DateTime lastOpenedTime = Convert.ToDateTime (PlayerPrefs.GetString (GAME_LAST_OPENED, currentTime.ToString ()));
		TimeSpan timeLeft = currentTime.Subtract (lastOpenedTime);
		int dailyBonusIndex = PlayerPrefs.GetInt (Daily_Bonus_Index, 0);
		int counter = 0;

		// The index is recomputed as the first still-locked item, or DBitemsCount when every
		// counted item is unlocked; for example, items 0 and 1 unlocked and 2 locked gives 2.
		for (counter = 0; counter < DBitemsCount; counter++)
		{
			if(dailyBonusItems[counter].isLocked)
			{
				break;
			}
		}

		dailyBonusIndex = counter;

		print(dailyBonusIndex);

		PlayerPrefs.SetInt (Daily_Bonus_Index, dailyBonusIndex);
		PlayerPrefs.Save ();
		// Elapsed hours are measured from the last unlock or first launch; with hoursSlots[2] = 24
		// and 30 hours passed, item 2 qualifies.
		if (dailyBonusIndex < DBitemsCount && timeLeft.TotalHours >= hoursSlots [dailyBonusIndex])
		{
			// Resetting the timestamp makes the next item's wait start from this unlock.
			PlayerPrefs.SetString(GAME_LAST_OPENED,currentTime.ToString());
			// The texture and name are handed to InAppPurchases, which the congratulations panel
			// reads to show what was unlocked.
			Singleton<InAppPurchases> .Instance.itemToUnlockTexture = itemsTextures [dailyBonusIndex];
			Singleton<InAppPurchases>.Instance.itemToUnlockText = itemsName [dailyBonusIndex];
			// Invoke finds the method by name, so renaming PushCongratsPopup breaks the delayed
			// panel.
			Invoke ("PushCongratsPopup", 2);
			// No notification is scheduled after the last item, since there is no next entry to
			// name.
			if(dailyBonusIndex < DBitemsCount - 1)
			{
				ScheduleDailyBonusNotification ("Congratulations", "You have just unlocked " + itemsName [dailyBonusIndex + 1] + " Play " + Constants.GAME_NAME + " daily to unlock more items", hoursSlots [dailyBonusIndex + 1]);
			}
			// Only the index advances here; the item's isLocked flag is cleared afterwards by
			// UnlockDailyBonusItems reading this stored value.
			dailyBonusIndex++;
			PlayerPrefs.SetInt (Daily_Bonus_Index, dailyBonusIndex);
		}
	}

	void PushCongratsPopup()
	{
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.Congratulations);
	}

	void UnlockDailyBonusItems()
	{
		int savedIndex = PlayerPrefs.GetInt (Daily_Bonus_Index);

		// An index above DBitemsCount unlocks nothing, and the default of 0 also unlocks nothing.
		if (savedIndex <= DBitemsCount)
		{
			for(int i=0; i<savedIndex; i++)
			{
				dailyBonusItems[i].isLocked = false;
			}
		}
	}

	void AddDailyBonusItem (BaseItem item)
	{
		dailyBonusItems.Add (item);
	}

	void AddDailyBonusItems (BaseItem[] items)
	{
	}
	
	void ScheduleDailyBonusNotification(string title, string notificationMessage, int nextScheduleHours)
	{
		TimeSpan alarmWaitingTime = new TimeSpan (nextScheduleHours, 0, 0);
		// The notification id is picked by NGUITools.RandomRange between 2000 and 3000, and the
		// delay is passed in seconds, so 24 hours becomes 86400.
		UnityLocalNotification.SendNotification(NGUITools.RandomRange(2000, 3000), (long)alarmWaitingTime.TotalSeconds, title, notificationMessage,  new Color32(0xff, 0xff, 255, 255), true, true, true, string.Empty,UnityLocalNotification.NotificationExecuteMode.Inexact);
	}

}
