/*
 * Wraps static calls to an Android Java helper class for showing ads, reporting a failed ad and
 * removing ads, and asks it whether a reward video is ready. It also maps shop slots to coin
 * amounts. Completed rewards go back through AndroidCustomAPI.instance, so InitAndroidCustomAPI
 * must run before isAdShow.
 */
using System;
using UnityEngine;


class Module
{
	//插屏广告接口
	public static void isAdShow(string adtype)
	{
		Debug.Log("xxz, kyxShow");
		// If no AndroidCustomAPI has run Awake yet, instance is null and this throws.
		AndroidCustomAPI.instance.OnRewardCall(adtype);
	
	} 

	//插屏广告接口失败
	public static void isAdShowFailed()	{
		Debug.Log("xxz, kyxFailed");
		using (AndroidJavaObject jc = new AndroidJavaObject("com.studio.shell.assist.SDKAssist"))
		{
			jc.CallStatic("showFailed");
		}

	}

	//初始化AndroidCustomAPI

	
	public static void InitAndroidCustomAPI(){
		// AddComponent runs Awake at once, which sets AndroidCustomAPI.instance. A second call
		// replaces the instance with the newer object.
		var apiObject =new GameObject("AndroidCustomAPI");
		apiObject.AddComponent<AndroidCustomAPI>();
		GameObject.DontDestroyOnLoad(apiObject);
		Debug.Log("xxz，AndroidCustomAPI");

	}
	
	//插屏广告接口  增加win

	public static void isAdShowWin()
	{	
		Debug.Log("xxz, kyxShowWin");

		using (AndroidJavaObject jc = new AndroidJavaObject("com.studio.shell.assist.SDKAssist"))
		{
			jc.CallStatic("showWin");
		}
	
	}

	//coinshop price
	public static string getCoinPriceStr(int index)
	{
		// The string table is keyed 0 to 5 and the integer table 1 to 6, so index 0 here and index
		// 1 there both mean 10000. Other indexes give "".
		string ret = "";

		switch(index)
		{
			case 0:
			ret = "10000"+ "Coins";	
			break;

			case 1:
			ret =  "20000"+ "Coins";	
			break;

			case 2:
			ret =  "40000"+ "Coins";
			break;

			case 3:
			ret =  "60000"+ "Coins";
			break;

			case 4:
			ret =  "100000" +"Coins";
			break;

			case 5:
			ret =  "200000"+"Coins";
			break;
		}

		return ret;
	}

	public static int getCoinPriceInt(int index)
	{
		// Indexes outside 1 to 6 return 0. For example, 6 gives 200000.
		int ret = 0;

		switch(index)
		{
			case 1:
			ret =  10000;	
			break;

			case 2:
			ret =  20000;	
			break;

			case 3:
			ret =  40000;
			break;

			case 4:
			ret =  60000;
			break;

			case 5:
			ret =  100000;
			break;

			case 6:
			ret =  200000;
			break;
		}

		return ret;
	}

	public static bool isRewardLoaded(String tag)
	{
		Debug.Log("xxz, isAvailable");

		// Off Android no Java call is made, so the reward always reads as not loaded.
		if(Application.platform != RuntimePlatform.Android)
		{
			return false;
		}

		AndroidJNIHelper.debug = false;

		using (AndroidJavaClass SDKAssist = new AndroidJavaClass("com.studio.shell.assist.SDKAssist"))
		{
			return SDKAssist.CallStatic<bool>("isIncentivizedAvailable", tag);

		}

	}

	//throw null call
	public static void ThrowNull() 
	{
		throw new NullReferenceException();
	}

	//RemoveAds

	public static void isRemoveAds()
	{	
		Debug.Log("xxz, RemoveAds");

		using (AndroidJavaObject jc = new AndroidJavaObject("com.studio.shell.assist.SDKAssist"))
		{
			jc.CallStatic("onNoAd");
		}
	}

	
}
