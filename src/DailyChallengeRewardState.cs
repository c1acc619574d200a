/*
 * Reward popup that grants its boosters as soon as Init runs, then shows the gains and the new
 * totals, with chime sounds at 0.9, 1.2 and 1.5 s. Closing is ignored until 0.75 s have passed,
 * and clearing showed lets the close run only once. After the hide tweens it pops itself, then
 * either pushes the notification-permission state or runs the new-character check.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DailyChallengeRewardState : DNGameState {

	public Text boosterRainbow;
	public Text boosterDrop;
	public Text boosterRotate;
	public Text boosterRainbowReward;
	public Text boosterDropReward;
	public Text boosterRotateReward;
	public DNGuiObject buttonClose;
	public DNGuiObject buttonOk;
	private bool showed = false;

	public override void Init(){
		AddGameObject(new DNTimer(()=>{showed = true;}, 0.75f, 1));
		buttonClose.SetHandler(OnCloseTouch);
		buttonOk.SetHandler(OnCloseTouch);

		// Integer Range excludes its upper bound, so each booster count is 1 or 2.
		int rainbow = UnityEngine.Random.Range(1, 3);
		int drop = UnityEngine.Random.Range(1, 3);
		int rotate = UnityEngine.Random.Range(1, 3);

		// Granted before display, so the totals read below already include the reward.
		GameData.GetInstance().AddBoosters(rainbow, drop, rotate);

		boosterRainbowReward.text = "+" + rainbow;
		boosterDropReward.text = "+" + drop;
		boosterRotateReward.text = "+" + rotate;

		boosterRainbow.text = GameData.GetInstance().GetRainbowBoosters().ToString();
		boosterDrop.text = GameData.GetInstance().GetDropBoosters().ToString();
		boosterRotate.text = GameData.GetInstance().GetRotateBoosters().ToString();

		DNUtils.FitText(boosterRainbow);
		DNUtils.FitText(boosterDrop);
		DNUtils.FitText(boosterRotate);

		AddGameObject(new DNTimer(()=>{DNSoundManager.GetInstance().PlaySound("correct_1", 1.0f);}, 0.9f, 1));
		AddGameObject(new DNTimer(()=>{DNSoundManager.GetInstance().PlaySound("correct_3", 1.0f);}, 1.2f, 1));
		AddGameObject(new DNTimer(()=>{DNSoundManager.GetInstance().PlaySound("correct_5", 1.0f);}, 1.5f, 1));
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
		if (GameData.GetInstance().NeedAskPermissionForNotify()){
			DNStateManager.GetInstance().PushState("prefabs/states/wanttobenotifiedstate");
		}
		else{
			GameData.GetInstance().CheckNewCharacterUnlocked();
		}
	}
}
