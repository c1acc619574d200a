/*
 * Daily coin reward popup. SetNumber marks progress across five days and grants and saves that
 * day's coins; it must run before the first UpdateLogic, which pulses currentReward. Each frame
 * the reward icon pulses and a countdown to the next reward is shown. Once that time passes, the
 * timer fades and the popup closes itself. On hide, the play state's coin counter animates from
 * the old balance to the new one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DailyRewardState : DNGameState {

	public DNGuiObject buttonOk;
	private bool showed = false;

	public SpriteRenderer[] checks;
	public GameObject[] rewards;

	public Text nextRewardHeader;
	public Text nextRewardTimer;

	private GameObject currentReward;

	/// <summary>
	/// Coins for day indices 0 to 4. SetNumber's argument must stay in that range, because checks
	/// and rewards are read at those same indices.
	/// </summary>
	private int[] rewardValues = {20, 30, 50, 70, 200};

	private bool nextReached = false;

	private int rewardNumber;

	public void SetNumber(int number){
		rewardNumber = number;
		for (int i = 0; i < 5; ++i){
			SpriteRenderer sprite = checks[i];
			if (i < number){
				
			}
			else if (i > number){
				sprite.enabled = false;
			}
			else{
				float delay = 1.8f;
				float time = 0.6f;
				sprite.DOKill();
				sprite.color = new Color(1, 1, 1, 0);
				sprite.DOFade(1.0f, time).SetDelay(delay).SetEase(DG.Tweening.Ease.Linear);
				// The tween target is taken before the next line triples the scale, so the check
				// shrinks back to its original size while fading in between 1.8 s and 2.4 s.
				sprite.transform.DOScale(sprite.transform.localScale, time).SetDelay(delay);
				sprite.transform.localScale = sprite.transform.localScale * 3.0f;
			}
			rewards[i].transform.localScale = Vector3.one;
		}

		currentReward = rewards[number];

		// The claim and the reward coins are saved together.
		GameData.GetInstance().OnGetDailyReward();
		GameData.GetInstance().AddCoins(rewardValues[number]);
		GameData.GetInstance().Save();
	}

	public override void UpdateLogic(float dt){
		base.UpdateLogic(dt);
		currentReward.transform.localScale = Vector3.one * (1.0f + Mathf.Sin(liveTime * 9.0f) * 0.15f);
		UpdateTimer();
	}

	private void UpdateTimer(){
		if (!nextReached){
			DateTime rewardTime = GameData.GetInstance().GetNextDailyRewardTime();
			TimeSpan timeToReward = rewardTime - DateTime.Now;

			nextRewardTimer.text = GameData.To2DigitsString(timeToReward.Hours) + ":" + GameData.To2DigitsString(timeToReward.Minutes) + ":" + GameData.To2DigitsString(timeToReward.Seconds);
			
			// nextReached makes this fire only once.
			if (DateTime.Now > GameData.GetInstance().GetNextDailyRewardTime()){
				OnNextReward();
			}
		}
	}

	private void OnNextReward(){
		nextRewardTimer.DOFade(0.0f, 0.3f);
		nextRewardHeader.DOFade(0.0f, 0.3f);
		nextReached = true;
		OnCloseTouch();
	}

	public override void Init(){
		AddGameObject(new DNTimer(()=>{showed = true;}, 0.75f, 1));
		buttonOk.SetHandler(OnCloseTouch);
	}

	private void OnCloseTouch(){
		if (showed){
			showed = false;
			RunHideGuiTweens();
			AddGameObject(new DNTimer(()=>{OnHide();}, 0.3f, 1));
		}
	}

	public override void OnAndroidBackTouch () {
		OnCloseTouch();
	}
	
	private void OnHide(){
		DNStateManager.GetInstance().PopState();
		PlayState.GetInstance().AnimateCoinsTo(GameData.GetInstance().GetCoins() - rewardValues[rewardNumber], GameData.GetInstance().GetCoins());
	}
}
