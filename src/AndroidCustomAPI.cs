/*
 * Receives reward-video results by string tag and passes each to the game state that asked for it.
 * Awake stores the component as the static instance and keeps its object alive across scene loads.
 */
using System;
using UnityEngine;

public class AndroidCustomAPI : MonoBehaviour
{

	public static AndroidCustomAPI instance;

	void Awake() 
	{
		instance = this;
		// Names the object after its type, so it is called AndroidCustomAPI however it was
		// created.
		gameObject.name = GetType().ToString();
		DontDestroyOnLoad (this);

	}

	//reward video call back
	public void OnRewardCall(string adtype)
	{
		Debug.Log("xxz, AndroidCustomAPI.OnRewardCallback(), adtype is " + adtype);
	
		
		// Tags are matched exactly and case-sensitively. An unmatched tag only logs, and a null
		// tag throws here.
		if(adtype.Equals("revive"))
		{
			Debug.Log("xxz, AndroidCustomAPI.OnRewardCallback(), rewardVideo");
			ContinueForAdsState.instance.OnShowRewarded(true);
			
		}
		if(adtype.Equals("double"))
		{
			Debug.Log("xxz, AndroidCustomAPI.OnRewardCallback(), rewardVideo");
			LoseState.g_instance.DoubleReward ();
		}
		if(adtype.Equals("coinshop"))
		{
			Debug.Log("xxz, AndroidCustomAPI.OnRewardCallback(), rewardVideo");
			CoinsShopState.instance.OnShowRewarded(true);
			
		}
	}

	public void OnTestCall(string str)
	{
	}
}
