/*
 * Builds the item catalogs by category: jewelry, ribbons, stickers and eggs. Each method creates a
 * new dictionary on every call, fills it with BaseItem entries keyed by a numeric string id, and
 * hands it to the caller. No state is shared between calls, and the methods can be called in any
 * order.
 */
using System.Collections.Generic;
using UnityEngine;
// all the items are here
public static class DataProvider
{
    /// <summary>
    /// Returns 21 jewelry entries with ids "0" to "20". The dictionary is rebuilt on each call, so
    /// edits a caller makes to its copy are not seen by later callers. Rebuilding also costs a
    /// fresh set of allocations each time.
    /// </summary>
    public static Dictionary<string,BaseItem> GetJewelryDictionary()
    {
        // Keys are strings, so a caller holding an int index has to convert it first. For example,
        // index 10 must be looked up as "10", and "010" is not found.
        var jewelryDict = new Dictionary<string, BaseItem>();
        // The key always repeats the first constructor argument, so when adding an item, keep the
        // two equal. Dictionary.Add throws an ArgumentException if a key is already present, so a
        // copied line left with an unchanged id fails at call time.
        jewelryDict.Add("0", new BaseItem("0", "Jewelry", BaseItem.CurrencyType.Default, 0));
        jewelryDict.Add("1", new BaseItem("1", "Jewelry", BaseItem.CurrencyType.Default, 0));
        jewelryDict.Add("2", new BaseItem("2", "Jewelry", BaseItem.CurrencyType.Default, 0));
        // From id "3" on, each entry passes true as a fifth constructor argument. Ids "0" to "2"
        // leave that argument out. This same split appears in all four catalogs.
        jewelryDict.Add("3", new BaseItem("3", "Jewelry", BaseItem.CurrencyType.Default, 0, true));
        jewelryDict.Add("4", new BaseItem("4", "Jewelry", BaseItem.CurrencyType.Default, 0, true));
        jewelryDict.Add("5", new BaseItem("5", "Jewelry", BaseItem.CurrencyType.Default, 0 , true));
        jewelryDict.Add("6", new BaseItem("6", "Jewelry", BaseItem.CurrencyType.Default, 0 , true));
        jewelryDict.Add("7", new BaseItem("7", "Jewelry", BaseItem.CurrencyType.Default, 0 , true));
        jewelryDict.Add("8", new BaseItem("8", "Jewelry", BaseItem.CurrencyType.Default, 0, true));
        jewelryDict.Add("9", new BaseItem("9", "Jewelry", BaseItem.CurrencyType.Default, 0, true));
        jewelryDict.Add("10", new BaseItem("10", "Jewelry", BaseItem.CurrencyType.Default, 0, true));
        jewelryDict.Add("11", new BaseItem("11", "Jewelry", BaseItem.CurrencyType.Default, 0, true));
        jewelryDict.Add("12", new BaseItem("12", "Jewelry", BaseItem.CurrencyType.Default, 0, true));
        jewelryDict.Add("13", new BaseItem("13", "Jewelry", BaseItem.CurrencyType.Default, 0, true));
        jewelryDict.Add("14", new BaseItem("14", "Jewelry", BaseItem.CurrencyType.Default, 0, true));
        jewelryDict.Add("15", new BaseItem("15", "Jewelry", BaseItem.CurrencyType.Default, 0, true));
        jewelryDict.Add("16", new BaseItem("16", "Jewelry", BaseItem.CurrencyType.Default, 0, true));
        jewelryDict.Add("17", new BaseItem("17", "Jewelry", BaseItem.CurrencyType.Default, 0, true));
        jewelryDict.Add("18", new BaseItem("18", "Jewelry", BaseItem.CurrencyType.Default, 0, true));
        jewelryDict.Add("19", new BaseItem("19", "Jewelry", BaseItem.CurrencyType.Default, 0, true));
        jewelryDict.Add("20", new BaseItem("20", "Jewelry", BaseItem.CurrencyType.Default, 0, true));
        // The dictionary is returned fully populated, with 21 keys, once every Add has succeeded.
        return jewelryDict;
    }
    /// <summary>
    /// Returns 15 ribbon entries with ids "0" to "14". The entries follow the same layout as the
    /// jewelry catalog, with "Ribbon" as the second argument.
    /// </summary>
    public static Dictionary<string,BaseItem> GetRibbonDictionary()
    {
        var ribbonDict = new Dictionary<string, BaseItem>();
        ribbonDict.Add("0", new BaseItem("0", "Ribbon", BaseItem.CurrencyType.Default, 0));
        ribbonDict.Add("1", new BaseItem("1", "Ribbon", BaseItem.CurrencyType.Default, 0));
        ribbonDict.Add("2", new BaseItem("2", "Ribbon", BaseItem.CurrencyType.Default, 0));
        // Ids "3" to "14" get the extra true argument, the same as in the other catalogs.
        ribbonDict.Add("3", new BaseItem("3", "Ribbon", BaseItem.CurrencyType.Default, 0, true));
        ribbonDict.Add("4", new BaseItem("4", "Ribbon", BaseItem.CurrencyType.Default, 0, true));
        ribbonDict.Add("5", new BaseItem("5", "Ribbon", BaseItem.CurrencyType.Default, 0, true));
        ribbonDict.Add("6", new BaseItem("6", "Ribbon", BaseItem.CurrencyType.Default, 0, true));
        ribbonDict.Add("7", new BaseItem("7", "Ribbon", BaseItem.CurrencyType.Default, 0, true));
        ribbonDict.Add("8", new BaseItem("8", "Ribbon", BaseItem.CurrencyType.Default, 0, true));
        ribbonDict.Add("9", new BaseItem("9", "Ribbon", BaseItem.CurrencyType.Default, 0, true));
        ribbonDict.Add("10", new BaseItem("10", "Ribbon", BaseItem.CurrencyType.Default, 0, true));
        ribbonDict.Add("11", new BaseItem("11", "Ribbon", BaseItem.CurrencyType.Default, 0, true));
        ribbonDict.Add("12", new BaseItem("12", "Ribbon", BaseItem.CurrencyType.Default, 0, true));
        ribbonDict.Add("13", new BaseItem("13", "Ribbon", BaseItem.CurrencyType.Default, 0, true));
        ribbonDict.Add("14", new BaseItem("14", "Ribbon", BaseItem.CurrencyType.Default, 0, true));
        return ribbonDict;
    }
    /// <summary>
    /// Returns 10 sticker entries with ids "0" to "9". Ids "0" to "2" use the four-argument form.
    /// </summary>
    public static Dictionary<string,BaseItem> GetStickerDictionary()
    {
        var stickerDict = new Dictionary<string, BaseItem>();
        stickerDict.Add("0", new BaseItem("0", "Sticker", BaseItem.CurrencyType.Default, 0));
        stickerDict.Add("1", new BaseItem("1", "Sticker", BaseItem.CurrencyType.Default, 0));
        stickerDict.Add("2", new BaseItem("2", "Sticker", BaseItem.CurrencyType.Default, 0));
        // Ids "3" to "9" get the extra true argument.
        stickerDict.Add("3", new BaseItem("3", "Sticker", BaseItem.CurrencyType.Default, 0, true));
        stickerDict.Add("4", new BaseItem("4", "Sticker", BaseItem.CurrencyType.Default, 0, true));
        stickerDict.Add("5", new BaseItem("5", "Sticker", BaseItem.CurrencyType.Default, 0, true));
        stickerDict.Add("6", new BaseItem("6", "Sticker", BaseItem.CurrencyType.Default, 0, true));
        stickerDict.Add("7", new BaseItem("7", "Sticker", BaseItem.CurrencyType.Default, 0, true));
        stickerDict.Add("8", new BaseItem("8", "Sticker", BaseItem.CurrencyType.Default, 0, true));
        stickerDict.Add("9", new BaseItem("9", "Sticker", BaseItem.CurrencyType.Default, 0, true));
        return stickerDict;
    }
    /// <summary>
    /// Returns 9 egg entries with ids "0" to "8". Here the category string is "Egg", singular, even
    /// though the method name is plural.
    /// </summary>
    public static Dictionary<string,BaseItem> GetEggsDictionary()
    {
        var eggsDict = new Dictionary<string, BaseItem>();
        eggsDict.Add("0", new BaseItem("0", "Egg", BaseItem.CurrencyType.Default, 0));
        eggsDict.Add("1", new BaseItem("1", "Egg", BaseItem.CurrencyType.Default, 0));
        eggsDict.Add("2", new BaseItem("2", "Egg", BaseItem.CurrencyType.Default, 0));
        // Ids "3" to "8" get the extra true argument.
        eggsDict.Add("3", new BaseItem("3", "Egg", BaseItem.CurrencyType.Default, 0, true));
        eggsDict.Add("4", new BaseItem("4", "Egg", BaseItem.CurrencyType.Default, 0, true));
        eggsDict.Add("5", new BaseItem("5", "Egg", BaseItem.CurrencyType.Default, 0, true));
        eggsDict.Add("6", new BaseItem("6", "Egg", BaseItem.CurrencyType.Default, 0, true));
        eggsDict.Add("7", new BaseItem("7", "Egg", BaseItem.CurrencyType.Default, 0, true));
        eggsDict.Add("8", new BaseItem("8", "Egg", BaseItem.CurrencyType.Default, 0, true));
        // The returned dictionary holds exactly 9 keys. A lookup outside "0" to "8" finds nothing,
        // and reading such a key through the indexer throws a KeyNotFoundException.
        return eggsDict;
    }

}
