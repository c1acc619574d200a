/*
 * Timed offer to continue, where a five-second countdown drives the progress circle's _Progress
 * material value while the panel pulses. When time runs out, or on close, back or an outside
 * touch, the GUI hides; 0.4 s later the state pops and the lose callback runs. OnAdsHidden instead
 * pops and runs the ads callback once. SetCallBack must be called before the close path runs,
 * because loseCallback is invoked without a check.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public partial class ContinueForAdsState : DNGameState {

	public DNFlatRoundButton window;
	public GameObject panel;
	private Action adsCallback;
	private Action loseCallback;
	private float timerValue = 5.0f;
	private float hideTime = 0.0f;
	public GameObject progressCircle;
	private bool hiding = false;

	public static ContinueForAdsState instance;

	public override void Init(){
		instance = this;
		window.SetHandler(OnAdsTouch);
	}

	public void SetCallBack(Action func_ads, Action func_lose){
		adsCallback = func_ads;
		loseCallback = func_lose;			
	}

	public override void UpdateLogic(float dt){
		base.UpdateLogic(dt);
		if (hiding){
			hideTime += dt;
			// Drains the remaining progress within 0.25 s: with 2.5 s left, 0.5 − 4·hideTime
			// reaches 0 after 0.125 s.
			float value = timerValue/5.0f - hideTime/0.25f;
			if (value < 0){
				value = 0;
			}
			progressCircle.GetComponent<Renderer>().material.SetFloat("_Progress", value);
		}
		if (!hiding){		
			panel.transform.localScale = Vector3.one * (0.85f + Mathf.Sin(liveTime*7)*0.032f);
			timerValue -= dt;
			if (timerValue <= 0){
				timerValue = 0;
				OnCloseTouch();
			}
			progressCircle.GetComponent<Renderer>().material.SetFloat("_Progress", timerValue/5.0f);
		}
	}

	private void OnCloseTouch(){
		if (!hiding){
			hiding = true;
			RunHideGuiTweens();
			AddGameObject(new DNTimer(()=>{DNStateManager.GetInstance().PopState();loseCallback();}, 0.4f, 1));
			StatisticsManager.GetInstance().Report("Close resurrection touch");
		}
	}

	public override void OnAndroidBackTouch () {
		OnCloseTouch();		
	}


	private void OnAdsHidden(){
		DNStateManager.GetInstance().PopState();
		if (adsCallback != null){
			adsCallback();
			adsCallback = null;
		}
	}

	public override void OnOutOfModalTouch () {
		OnCloseTouch();
	}

}
