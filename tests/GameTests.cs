/*
 * xUnit tests that drive the game headless: each test captures console output and replaces Main,
 * whose Awake rebuilds play under the main menu, then taps objects, presses Escape for one frame
 * and waits in 1/60 s frames. GameData, PlayerPrefs and the state manager are statics that outlive
 * each test, so runs are serial and starting values are read, not assumed.
 */
using System;
using System.IO;
using DN;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {

	readonly StringWriter log = new StringWriter();
	static DNStateManager States => DNStateManager.GetInstance();
	static GameData Data => GameData.GetInstance();
	static DNGameState Top => States.GetCurrentState();

	public GameTests(){
		Console.SetOut(log);
		VoodooSauce.rewardedVideoAvailable = true;
		// The first test finds no Main, and Destroy(null) does nothing; the new Main's Awake runs
		// inside AddComponent, and its ChangeState clears any stack left over.
		GameObject.Destroy(GameObject.Find("Main"));
		new GameObject("Main").AddComponent<Main>();
	}

	static T Open<T>() where T : DNGameState => States.PushState<T>();
	/// <summary>
	/// Reaches every component on the object; on a state's own object this is a backdrop tap.
	/// </summary>
	static void Tap(Component target) => target.gameObject.SendMessage("OnMouseUpAsButton");
	static void Back() => StandIn.Frame(1.0f / 60.0f, KeyCode.Escape);

	static void Wait(float seconds){
		// Rounded so float error cannot drop a frame: 0.5 s is 30 frames.
		for (int i = 0; i < Math.Round(seconds * 60); ++i) StandIn.Frame(1.0f / 60.0f);
	}

	static void AssertMainMenuOverPlay(){
		Assert.IsType<MainMenuState>(Top);
		States.PopState();
		Assert.IsType<PlayState>(Top);
	}

	[Fact]
	public void StartCreatesTheAdShellAndLeavesMainMenuOverPlay(){
		// Find takes the last active object with that name, which ties the newest one to the
		// shell's static instance.
		Assert.Same(AndroidCustomAPI.instance.gameObject, GameObject.Find("AndroidCustomAPI"));
		AssertMainMenuOverPlay();
	}

	[Fact]
	public void RewardMessageActsByExactAdType_AndDoublesTheLoseReward(){
		GameObject shell = GameObject.Find("AndroidCustomAPI");
		Open<CoinsShopState>();
		int coins = Data.GetCoins();
		shell.SendMessage("OnRewardCall", "coinshop");
		shell.SendMessage("OnRewardCall", "Coinshop");
		shell.SendMessage("OnRewardCall", "other");
		// Only the exact "coinshop" pays; the other two names do nothing.
		Assert.Equal(coins + 20, Data.GetCoins());

		LoseState lose = Open<LoseState>();
		lose.SetReward(15);
		shell.SendMessage("OnRewardCall", "double");
		Assert.Equal("30", lose.reward.text);
		// DoubleReward's Save writes the whole total: 20 from the shop plus 15 more.
		Assert.Equal(coins + 35, PlayerPrefs.GetInt("coins"));

		int continued = 0;
		Open<ContinueForAdsState>().SetCallBack(() => continued++, null);
		shell.SendMessage("OnRewardCall", "revive");
		// OnShowRewarded hides the offer and sets a 0.4 s timer for OnAdsHidden, so by 0.5 s the
		// offer has continued and is gone.
		Wait(0.5f);
		Assert.Equal(1, continued);
		Assert.Same(lose, Top);
	}

	[Fact]
	public void ModuleCallsTheJavaShell_AndHasNoRewardOffAndroid(){
		Module.isAdShowFailed();
		Module.isAdShowWin();
		Module.isRemoveAds();
		foreach (string method in new[]{"showFailed", "showWin", "onNoAd"}){
			Assert.Contains("com.studio.shell.assist.SDKAssist." + method, log.ToString());
		}
		Assert.False(Module.isRewardLoaded("revive"));
		Assert.Throws<NullReferenceException>(Module.ThrowNull);
	}

	[Fact]
	public void CoinPackLabelsUseZeroToFive_AmountsOneToSix(){
		// Strings index packs 0 to 5 and ints 1 to 6 for the same amounts; tested values outside
		// these give "" or 0, not an exception.
		Assert.Equal("10000Coins", Module.getCoinPriceStr(0));
		Assert.Equal("200000Coins", Module.getCoinPriceStr(5));
		Assert.Equal(10000, Module.getCoinPriceInt(1));
		Assert.Equal(200000, Module.getCoinPriceInt(6));
		Assert.Equal("", Module.getCoinPriceStr(-1));
		Assert.Equal("", Module.getCoinPriceStr(6));
		Assert.Equal(0, Module.getCoinPriceInt(0));
		Assert.Equal(0, Module.getCoinPriceInt(7));
	}

	[Fact]
	public void CheatMenuEditsSettingsWithinBounds_AndApplies(){
		CheatState cheat = Open<CheatState>();
		int upgrades = Data.GetUpgradesPurchased();
		Tap(cheat.upgradesUp);
		Assert.Equal((upgrades + 1).ToString(), cheat.upgrades.text);
		Tap(cheat.upgradesDown);
		Assert.Equal(upgrades, Data.GetUpgradesPurchased());

		bool gravity = Constants.PERMANENT_HIGH_GRAVITY, tetris = Constants.FORBID_TETRIS_SHAPES;
		Tap(cheat.gravity);
		Tap(cheat.tetris);
		Assert.Equal(!gravity, Constants.PERMANENT_HIGH_GRAVITY);
		Assert.Equal(!tetris, Constants.FORBID_TETRIS_SHAPES);

		// Started three from each edge, one step must land on 100 and 0, not beyond them.
		Constants.SPECIAL_SHAPES_PERCENTAGE = 97;
		Tap(cheat.shapesUp);
		Assert.Equal("100", cheat.shapes.text);
		Constants.SPECIAL_SHAPES_PERCENTAGE = 3;
		Tap(cheat.shapesDown);
		Assert.Equal("0", cheat.shapes.text);

		Tap(cheat.backButton);
		AssertMainMenuOverPlay();
	}

	[Fact]
	public void CoinShopOpensWithCoinsAndFittedPrices_AdButtonOnlyWhileAVideoIsReady(){
		// The ad button starts hidden with no video ready, then shows a few frames after one is
		// ready, so the shop keeps checking.
		VoodooSauce.rewardedVideoAvailable = false;
		CoinsShopState shop = Open<CoinsShopState>();
		Assert.Equal(Data.GetCoins().ToString(), shop.coins.text);
		Assert.Equal("", shop.price1.text);
		Assert.True(shop.price4.resizeTextForBestFit);
		Assert.False(shop.ads.gameObject.activeSelf);
		VoodooSauce.rewardedVideoAvailable = true;
		Wait(0.1f);
		Assert.True(shop.ads.gameObject.activeSelf);
	}

	[Fact]
	public void CoinShopBuyAsksTheStoreForEachPack_UnpaidLeavesCoins(){
		CoinsShopState shop = Open<CoinsShopState>();
		int coins = Data.GetCoins();
		foreach (DNGuiObject button in new[]{shop.button1, shop.button2, shop.button3, shop.button4}){
			Tap(button);
		}
		for (int pack = 1; pack <= 4; ++pack){
			Assert.Contains("coins_pack_" + pack, log.ToString());
		}
		Assert.Equal(coins, Data.GetCoins());
	}

	[Fact]
	public void CoinShopAdShowsTheAd_Adds20CountedUpAndSaved(){
		CoinsShopState shop = Open<CoinsShopState>();
		int coins = Data.GetCoins();
		Tap(shop.ads);
		// Coins are saved at once while the label counts up: coins + 10 at 0.2 s, done by 0.5 s.
		Assert.Equal(coins + 20, PlayerPrefs.GetInt("coins"));
		Wait(0.2f);
		Assert.Equal((coins + 10).ToString(), shop.coins.text);
		Wait(0.3f);
		Assert.Equal((coins + 20).ToString(), shop.coins.text);
	}

	[Fact]
	public void CoinShopBackLeadsWhereItWasOpenedFrom(){
		CoinsShopState shop = Open<CoinsShopState>();
		shop.FromBoosters();
		// The later From call decides: FromShop after FromBoosters leads to the characters
		// transition.
		shop.FromShop();
		Tap(shop.backButton);
		Assert.IsType<MainMenuToCharactersTransitionState>(Top);

		Open<CoinsShopState>().FromBoosters();
		Back();
		Assert.IsType<MainMenuToBoostersTransitionState>(Top);

		Tap(Open<CoinsShopState>().backButton);
		AssertMainMenuOverPlay();
	}

	[Fact]
	public void CoinShopBlinksOneAtATime_AnimatesAndRefreshesCoins(){
		CoinsShopState shop = Open<CoinsShopState>();
		shop.BlinkCoins();
		Wait(0.2f);
		// Called mid-blink and ignored: the first blink stays red at 1.5 and is back at 1.0 by 0.4
		// s; a later call blinks again.
		shop.BlinkCoins();
		Assert.Equal(Color.red, shop.coins.color);
		Assert.Equal(1.5f, shop.coins.transform.localScale.x);
		Wait(0.2f);
		Assert.Equal(1.0f, shop.coins.transform.localScale.x);
		shop.BlinkCoins();
		Wait(0.2f);
		Assert.Equal(1.5f, shop.coins.transform.localScale.x);

		// Counting 100 to 140 shows 120 at 0.4 s, halfway, and 140 by 0.9 s.
		shop.AnimateCoinsTo(100, 140);
		Wait(0.4f);
		Assert.Equal("120", shop.coins.text);
		Wait(0.5f);
		Assert.Equal("140", shop.coins.text);

		Data.AddCoins(5);
		shop.OnBuyCoins();
		Assert.Equal(Data.GetCoins().ToString(), shop.coins.text);
	}

	[Fact]
	public void ContinueOfferClosesOnceOnTimeoutBackOrBackdrop_IntoTheLoseCallback(){
		int lost = 0;
		ContinueForAdsState offer = Open<ContinueForAdsState>();
		offer.SetCallBack(null, () => lost++);
		Wait(2.5f);
		// Near 0.5 at 2.5 s, so the countdown lasts about 5 s.
		Assert.InRange(offer.progressCircle.GetComponent<Renderer>().material.GetFloat("_Progress"), 0.49f, 0.51f);
		// The offer has timed out by 5.1 s; the Back and backdrop tap after it must not close it
		// again, so lose runs once.
		Wait(2.6f);
		Back();
		Tap(offer);
		Wait(0.5f);
		Assert.Equal(1, lost);
		Assert.IsType<MainMenuState>(Top);
		Assert.Single(log.ToString().Split('\n'), line => line.Contains("Close resurrection touch"));

		// Back alone, then a backdrop tap alone, each closes a fresh offer into lose.
		Open<ContinueForAdsState>().SetCallBack(null, () => lost++);
		Back();
		Wait(0.5f);
		offer = Open<ContinueForAdsState>();
		offer.SetCallBack(null, () => lost++);
		Tap(offer);
		Wait(0.5f);
		Assert.Equal(3, lost);
		Assert.IsType<MainMenuState>(Top);
	}

	[Fact]
	public void ContinueOfferAdContinuesOnce_AndNeverLoses(){
		int continued = 0, lost = 0;
		ContinueForAdsState offer = Open<ContinueForAdsState>();
		offer.SetCallBack(() => continued++, () => lost++);
		// Two taps give one continue, because OnShowRewarded ignores results once hiding is set.
		Tap(offer.window);
		Tap(offer.window);
		Wait(0.5f);
		Assert.Equal(1, continued);
		Assert.Equal(0, lost);
		Assert.IsType<MainMenuState>(Top);
	}

	[Fact]
	public void CreditsBackHidesThenPopsAfterTheTweens(){
		CreditsState credits = Open<CreditsState>();
		// Button and Escape pop once: the state is shrunk to zero yet on top at 0.5 s, then gone
		// by 0.6 s, leaving the menu, not play.
		Tap(credits.buttonBack);
		Back();
		Wait(0.5f);
		Assert.Same(credits, Top);
		Assert.Equal(Vector3.zero, credits.transform.localScale);
		Wait(0.1f);
		Assert.IsType<MainMenuState>(Top);
	}

	[Fact]
	public void DailyChallengeRewardAddsBoosters_IgnoresEarlyClose_AsksToNotifyOnlyOnce(){
		int rainbow = Data.GetRainbowBoosters();
		DailyChallengeRewardState reward = Open<DailyChallengeRewardState>();
		int added = Data.GetRainbowBoosters() - rainbow;
		Assert.InRange(added, 1, 2);
		Assert.Equal("+" + added, reward.boosterRainbowReward.text);
		Assert.Equal(Data.GetRainbowBoosters().ToString(), reward.boosterRainbow.text);
		Assert.True(reward.boosterDrop.resizeTextForBestFit);
		Wait(0.5f);
		Tap(reward.buttonOk);
		// An OK tap at 0.5 s is too early and is ignored.
		Wait(0.4f);
		Assert.Same(reward, Top);
		Wait(1.0f);
		// By 1.9 s the sounds have reached correct_5, with correct_1 played once; a loaded clip's
		// name is its path.
		Assert.Contains("sounds/correct_5", log.ToString());
		Assert.Single(log.ToString().Split('\n'), line => line.Contains("sounds/correct_1"));
		Tap(reward.buttonClose);
		Tap(reward.buttonOk);
		Wait(0.4f);
		// Close then OK close only once, into the notify question while it is unasked; opening
		// that state saves it as asked, so the next reward goes to the menu.
		Assert.IsType<WantToBeNotifiedState>(Top);
		States.PopState();

		int upgrades = Data.GetUpgradesPurchased();
		// Ten upgrades at 5 each mean 2 characters when this reward closes; the unlock check saves
		// them.
		Data.SetUpgradesPurchased(10);
		Open<DailyChallengeRewardState>();
		Wait(1.0f);
		Back();
		Wait(0.4f);
		Data.SetUpgradesPurchased(upgrades);
		Assert.IsType<MainMenuState>(Top);
		Assert.Equal(2, PlayerPrefs.GetInt("charactersUnlocked"));
	}

	[Fact]
	public void DailyRewardAddsTheDaysCoins_CountsDown_AndCountsThePlayStateUp(){
		States.PopState();
		int coins = Data.GetCoins();
		DailyRewardState daily = Open<DailyRewardState>();
		daily.SetNumber(2);
		// Day 2 pays 50 coins, saved at once, and sets the next reward a day ahead.
		Assert.Equal(coins + 50, Data.GetCoins());
		Assert.Equal(coins + 50, PlayerPrefs.GetInt("coins"));
		Assert.Equal(DateTime.Now.AddDays(1), Data.GetNextDailyRewardTime(), TimeSpan.FromSeconds(5));
		Wait(1.0f);
		// A second after claiming, the countdown reads 23:59:5x.
		Assert.StartsWith("23:59:5", daily.nextRewardTimer.text);
		Tap(daily.buttonOk);
		Back();
		Wait(0.4f);
		PlayState play = Assert.IsType<PlayState>(Top);
		Wait(1.0f);
		// AnimateCoinsTo counts over 0.8 s, inside the 1 s wait.
		Assert.Equal((coins + 50).ToString(), play.coins.text);
	}

	[Fact]
	public void ForcedFirstUpgradeShowsPriceAndCount_MainMenuBuysOnlyWhenCoinsCover(){
		Data.AddCoins(1000);
		int upgrades = Data.GetUpgradesPurchased(), coins = Data.GetCoins(), price = Constants.UPGRADE_PRICE * (upgrades + 1);
		ForcedBuyFirstUpgradeState forced = Open<ForcedBuyFirstUpgradeState>();
		Assert.Equal(price.ToString(), forced.upgradePrice.text);
		Assert.Equal(upgrades.ToString(), forced.upgradeNumber.text);
		Tap(forced.buttonUpgrade);
		// A double tap buys once and charges once.
		Tap(forced.buttonUpgrade);
		Wait(0.4f);
		Assert.IsType<MainMenuState>(Top);
		Assert.Equal(upgrades + 1, Data.GetUpgradesPurchased());
		Assert.Equal(coins - price, Data.GetCoins());

		Data.AddCoins(-Data.GetCoins());
		Tap(Open<ForcedBuyFirstUpgradeState>().buttonUpgrade);
		Wait(0.4f);
		Assert.Equal(upgrades + 1, Data.GetUpgradesPurchased());
		Assert.Equal(0, Data.GetCoins());
		Data.AddCoins(coins - price);
	}

	[Fact]
	public void ForcedChallengesTapLeadsToTheChallenges(){
		ForcedShowChallengesState forced = Open<ForcedShowChallengesState>();
		Tap(forced.buttonGoChallenges);
		// Two taps push one transition; popping it shows the forced state still beneath.
		Tap(forced.buttonGoChallenges);
		Wait(0.4f);
		Assert.IsType<MainMenuToChallengesTransitionState>(Top);
		States.PopState();
		Assert.Same(forced, Top);
	}

	[Fact]
	public void PauseContinueOrBackPopsAfterTheTweens_ExitGoesToTheMainMenu(){
		PauseState pause = Open<PauseState>();
		Tap(pause.continueButton);
		// Continue and Back pop only once: the state is on top at 0.6 s and gone by 0.8 s, with
		// the menu beneath.
		Back();
		Wait(0.6f);
		Assert.Same(pause, Top);
		Wait(0.2f);
		Assert.IsType<MainMenuState>(Top);

		Open<PauseState>();
		Back();
		Wait(0.8f);
		Assert.IsType<MainMenuState>(Top);

		Tap(Open<PauseState>().exitButton);
		AssertMainMenuOverPlay();
	}
}
