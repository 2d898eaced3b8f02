using UnityEngine;

/// <summary>
/// An item of a catalogue. Its lock is kept in PlayerPrefs under the catalogue name and the id, with
/// the constructor's value as the default, so an unlock lasts once PlayerPrefs is saved.
/// </summary>
public class BaseItem
{
    public enum CurrencyType
    {
        Default
    }

    public string itemId;
    public string itemName;
    private bool lockedByDefault;

    public BaseItem(string itemId, string itemName, CurrencyType currencyType, int price, bool isLocked = false)
    {
        this.itemId = itemId;
        this.itemName = itemName;
        lockedByDefault = isLocked;
    }

    public bool isLocked
    {
        get
        {
            return PlayerPrefs.GetInt(itemName + "_" + itemId, lockedByDefault ? 1 : 0) == 1;
        }
        set
        {
            PlayerPrefs.SetInt(itemName + "_" + itemId, value ? 1 : 0);
        }
    }
}
