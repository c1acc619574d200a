/*
 * Singleton of saved progress: coins, upgrades, boosters, unlocked characters, the notify flag and
 * the last daily claim. Field initializers read PlayerPrefs once, when GetInstance first builds
 * the object; missing keys give zero or false, so a new player starts empty. Setters change only
 * memory until Save writes every field back, which CheckNewCharacterUnlocked and OnNotifyAsked do
 * themselves.
 */
using System;
using UnityEngine;

/// <summary>
/// The player's progress, loaded from PlayerPrefs on first use and written back by Save.
/// </summary>
public class GameData {

	private static GameData instance;

	private int coins = PlayerPrefs.GetInt("coins");
	private int upgradesPurchased = PlayerPrefs.GetInt("upgradesPurchased");
	private int rainbowBoosters = PlayerPrefs.GetInt("rainbowBoosters");
	private int dropBoosters = PlayerPrefs.GetInt("dropBoosters");
	private int rotateBoosters = PlayerPrefs.GetInt("rotateBoosters");
	private int charactersUnlocked = PlayerPrefs.GetInt("charactersUnlocked");
	private bool notifyAsked = PlayerPrefs.GetInt("notifyAsked") == 1;
	/// <summary>
	/// Ticks go through a string because a long does not fit SetInt; a missing key gives 0 ticks,
	/// so the next reward time is long past.
	/// </summary>
	private DateTime dailyRewardTime = new DateTime(long.Parse(PlayerPrefs.GetString("dailyRewardTime", "0")));

	public static GameData GetInstance(){
		if (instance == null){
			instance = new GameData();
		}
		return instance;
	}

	public void Save(){
		PlayerPrefs.SetInt("coins", coins);
		PlayerPrefs.SetInt("upgradesPurchased", upgradesPurchased);
		PlayerPrefs.SetInt("rainbowBoosters", rainbowBoosters);
		PlayerPrefs.SetInt("dropBoosters", dropBoosters);
		PlayerPrefs.SetInt("rotateBoosters", rotateBoosters);
		PlayerPrefs.SetInt("charactersUnlocked", charactersUnlocked);
		PlayerPrefs.SetInt("notifyAsked", notifyAsked ? 1 : 0);
		PlayerPrefs.SetString("dailyRewardTime", dailyRewardTime.Ticks.ToString());
	}

	public int GetCoins(){
		return coins;
	}

	public void AddCoins(int amount){
		coins += amount;
	}

	public int GetUpgradesPurchased(){
		return upgradesPurchased;
	}

	public void SetUpgradesPurchased(int value){
		upgradesPurchased = value;
	}

	/// <summary>
	/// Linear price: with 2 upgrades bought, the next one costs 20 * 3 = 60.
	/// </summary>
	public int GetNextUpgradePrice(){
		return Constants.UPGRADE_PRICE * (upgradesPurchased + 1);
	}

	public void AddBoosters(int rainbow, int drop, int rotate){
		rainbowBoosters += rainbow;
		dropBoosters += drop;
		rotateBoosters += rotate;
	}

	public int GetRainbowBoosters(){
		return rainbowBoosters;
	}

	public int GetDropBoosters(){
		return dropBoosters;
	}

	public int GetRotateBoosters(){
		return rotateBoosters;
	}

	public void OnGetDailyReward(){
		dailyRewardTime = DateTime.Now;
	}

	public DateTime GetNextDailyRewardTime(){
		return dailyRewardTime.AddDays(1);
	}

	public bool NeedAskPermissionForNotify(){
		return !notifyAsked;
	}

	public void OnNotifyAsked(){
		notifyAsked = true;
		Save();
	}

	/// <summary>
	/// Unlocks one character for each UPGRADES_PER_CHARACTER upgrades not yet counted.
	/// </summary>
	public void CheckNewCharacterUnlocked(){
		// Integer division: 12 upgrades at 5 each allow 2 characters, so from 0 this unlocks and
		// logs twice; fewer upgrades never lower the count.
		while (charactersUnlocked < upgradesPurchased / Constants.UPGRADES_PER_CHARACTER){
			charactersUnlocked++;
			Debug.Log("New character unlocked: " + charactersUnlocked);
		}
		Save();
	}

	public static string To2DigitsString(int value){
		// At least two digits: 7 gives "07", while 123 stays "123".
		return value.ToString("00");
	}
}
