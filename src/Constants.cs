/*
 * Game-wide settings: mutable cheat switches, the upgrade price step, upgrades per character, and
 * a map from coin pack names to pack IDs.
 */
using System.Collections.Generic;

public static class Constants {

	// Cheat settings, changed at run time by CheatState.
	public static bool PERMANENT_HIGH_GRAVITY = false;
	public static bool FORBID_TETRIS_SHAPES = false;
	public static int SPECIAL_SHAPES_PERCENTAGE = 10;

	public const int UPGRADE_PRICE = 20;
	public const int UPGRADES_PER_CHARACTER = 5;

	private static readonly Dictionary<string, string> coinPackIDs = new Dictionary<string, string>{
		{"COMMON_COINS_PACK_1", "coins_pack_1"},
		{"COMMON_COINS_PACK_2", "coins_pack_2"},
		{"COMMON_COINS_PACK_3", "coins_pack_3"},
		{"COMMON_COINS_PACK_4", "coins_pack_4"},
	};

	/// <summary>
	/// A name outside the four packs throws KeyNotFoundException.
	/// </summary>
	public static string GetCoinPackID(string name){
		return coinPackIDs[name];
	}
}
