public partial class CoinsShopState {

	private void OnAdsTouch(){
		Module.isAdShow("coinshop");
	}
}

public partial class ContinueForAdsState {

	private void OnAdsTouch(){
		Module.isAdShow("revive");
	}

	/// <summary>
	/// After a watched ad, hides as a close does, then continues instead of losing.
	/// </summary>
	public void OnShowRewarded(bool result){
		if (result && !hiding){
			hiding = true;
			RunHideGuiTweens();
			AddGameObject(new DNTimer(OnAdsHidden, 0.4f, 1));
		}
	}
}
