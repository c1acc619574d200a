// Stand-in for the VoodooSauce SDK: there is no store here, so prices can't be had and nothing is
// bought; a rewarded video counts as available unless a test says otherwise.
using System;
using UnityEngine;

public static class VoodooSauce {
	public static bool rewardedVideoAvailable = true;

	public static string GetLocalizedProductPrice(string productId) => throw new InvalidOperationException("no store for " + productId);
	public static void Purchase(string productId) => Debug.Log("store: " + productId + " not bought, unpaid");
	public static bool IsRewardedVideoAvailable() => rewardedVideoAvailable;
}
