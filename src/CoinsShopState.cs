/*
 * Coin store screen. Init shows the balance, fills in four localized pack prices, shrinks each
 * price label to fit, and binds the four buy buttons and the rewarded-ad button. Purchases are
 * only requested here, and OnBuyCoins refreshes the balance text when it is called afterwards. A
 * watched rewarded ad grants 20 coins and counts the display up. The back route depends on whether
 * FromShop or FromBoosters was called earlier, and the static instance lets other code reach the
 * live screen.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;

public partial class CoinsShopState : DNGameState {

	public DNButtonUpDownIcon ads;
	public Text coins;
	public DNGuiObject backButton;
	public Text price1;
	public Text price2;
	public Text price3;
	public Text price4;
	public DNGuiObject button1;
	public DNGuiObject button2;
	public DNGuiObject button3;
	public DNGuiObject button4;
	/// <summary>
	/// Stays true for the length of one blink, so repeated calls do not stack tweens.
	/// </summary>
	private bool coinsBlinking = false;

	public static CoinsShopState instance;

	private bool fromCharactersShop = false;
	private bool fromBoostersShop = false;

	public override void Init () {
		instance = this;
		backButton.SetHandler(OnBackTouch);
		coins.text = GameData.GetInstance().GetCoins().ToString();
		// If any price lookup throws, the remaining labels keep their current text; the fitting
		// below runs either way.
		try{
			price1.text = VoodooSauce.GetLocalizedProductPrice(Constants.GetCoinPackID("COMMON_COINS_PACK_1"));
			price2.text = VoodooSauce.GetLocalizedProductPrice(Constants.GetCoinPackID("COMMON_COINS_PACK_2"));
			price3.text = VoodooSauce.GetLocalizedProductPrice(Constants.GetCoinPackID("COMMON_COINS_PACK_3"));
			price4.text = VoodooSauce.GetLocalizedProductPrice(Constants.GetCoinPackID("COMMON_COINS_PACK_4"));
		}
		catch (Exception){
			
		}
		price1.GetComponent<DNTextFitter>().Fit();
		price2.GetComponent<DNTextFitter>().Fit();
		price3.GetComponent<DNTextFitter>().Fit();
		price4.GetComponent<DNTextFitter>().Fit();
		
		button1.SetHandler(OnBuyTouch1);
		button2.SetHandler(OnBuyTouch2);
		button3.SetHandler(OnBuyTouch3);
		button4.SetHandler(OnBuyTouch4);

		ads.SetHandler(OnAdsTouch);
		// Sets the ad button's visibility before the first frame.
		UpdateLogic(0.0f);
	}

	public void BlinkCoins(){
		if (!coinsBlinking){
			coinsBlinking = true;
			// Finishing earlier tweens first means the color and scale captured below are the
			// resting values, so each blink returns exactly to them.
			coins.DOComplete();
			coins.transform.DOComplete();
			// The label goes red and 1.5x scale over 0.15 s, then returns over the next 0.15 s.
			coins.DOColor(Color.red, 0.15f);
			coins.DOColor(coins.color, 0.15f).SetDelay(0.15f);
			coins.transform.DOScale(coins.transform.localScale * 1.5f, 0.15f);
			coins.transform.DOScale(coins.transform.localScale, 0.15f).SetDelay(0.15f).OnComplete(()=>{coinsBlinking = false;});
		}
	}

	public void AnimateCoinsTo(int was_coins, int is_coins){
		AddGameObject(new ForcedTextAnimator(was_coins, is_coins, coins, 0.8f));
	}

	private void OnBackTouch(){
		if (fromCharactersShop){
			DNStateManager.GetInstance().PushState<MainMenuToCharactersTransitionState>();
		}
		else if (fromBoostersShop){
			DNStateManager.GetInstance().PushState<MainMenuToBoostersTransitionState>();
		}
		else{
			DNStateManager.GetInstance().PushState<LoseToMainMenuTransitionState>();
		}
	}

	private void OnBuyTouch1(){
		try{
			VoodooSauce.Purchase(Constants.GetCoinPackID("COMMON_COINS_PACK_1"));
		}
		catch (Exception){
			
		}
	}

	private void OnBuyTouch2(){
		try{
			VoodooSauce.Purchase(Constants.GetCoinPackID("COMMON_COINS_PACK_2"));
		}
		catch (Exception){
			
		}
	}

	private void OnBuyTouch3(){
		try{
			VoodooSauce.Purchase(Constants.GetCoinPackID("COMMON_COINS_PACK_3"));
		}
		catch (Exception){
			
		}
	}

	private void OnBuyTouch4(){
		try{
			VoodooSauce.Purchase(Constants.GetCoinPackID("COMMON_COINS_PACK_4"));
		}
		catch (Exception){
			
		}
	}

	public override void OnBuyCoins(){
		coins.text = GameData.GetInstance().GetCoins().ToString();
	}
	
	public void OnShowRewarded(bool result){
		if (result){
			GameData.GetInstance().AddCoins(20);
			// Animates from the balance before the reward; for example, 40 becomes 60 once the 20
			// coins are added.
			AddGameObject(new TextAnimator(GameData.GetInstance().GetCoins() - 20, GameData.GetInstance().GetCoins(), coins, 0.4f));
			GameData.GetInstance().Save();
		}
	}

	public void FromShop(){
		fromCharactersShop = true;
	}

	public void FromBoosters(){
		fromBoostersShop = true;
	}

	public override void OnAndroidBackTouch () {
		OnBackTouch();
	}


	public override void UpdateLogic (float dt)
	{
		base.UpdateLogic (dt);
		ads.gameObject.SetActive(VoodooSauce.IsRewardedVideoAvailable());
		
	}
}
