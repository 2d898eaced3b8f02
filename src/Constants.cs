/// <summary>
/// The game's bundle id (the prefix of Purchaser's unlock-all product id) and its name.
/// </summary>
public static class Constants
{
    public const string GAME_BUNDLE_ID = "net.Doll_baby_eggs.Surprise_Candy_LOL";
    public const string GAME_NAME = "Egg Surprise";
}
