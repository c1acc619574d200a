/*
 * Tutorial overlay that moves the upgrade button to x = −270, lines up the hint arrow and label
 * with it, and shows the next price and the upgrade count. The arrow bobs between y = −110 and
 * −80. A tap is handled once: it hides the overlay, then 0.3 s later pops it and forwards the tap
 * to the main menu's OnUpgradeTouch, so the purchase runs there.
 */
using UnityEngine;
using UnityEngine.UI;

public class ForcedBuyFirstUpgradeState : DNGameState {

	public DNGuiObject buttonUpgrade;
	public GameObject hintArrow;
	public Text upgradePrice;
	public Text upgradeNumber;
	public Text tapToUpgradeText;
	private bool hiding = false;

	public override void Init () {
		base.Init ();
		buttonUpgrade.SetHandler(OnUpgradeTouch);

		buttonUpgrade.transform.localPosition = new Vector3(-270.0f, buttonUpgrade.transform.localPosition.y, buttonUpgrade.transform.localPosition.z);
		hintArrow.transform.localPosition = new Vector3(buttonUpgrade.transform.localPosition.x, hintArrow.transform.localPosition.y, hintArrow.transform.localPosition.z);
		tapToUpgradeText.transform.localPosition = new Vector3(buttonUpgrade.transform.localPosition.x, tapToUpgradeText.transform.localPosition.y, tapToUpgradeText.transform.localPosition.z);

		upgradePrice.text = GameData.GetInstance().GetNextUpgradePrice().ToString();
		upgradeNumber.text = GameData.GetInstance().GetUpgradesPurchased().ToString(); 
	}

	public override void UpdateLogic (float dt){
		base.UpdateLogic (dt);
		hintArrow.transform.localPosition = new Vector3(hintArrow.transform.localPosition.x, -95.0f + Mathf.Sin(liveTime * 6.0f) * 15.0f, hintArrow.transform.localPosition.z);
	}

	private void OnUpgradeTouch(){
		if (!hiding){
			hiding = true;
			RunHideGuiTweens();
			AddGameObject(new DNTimer(()=>{DNStateManager.GetInstance().PopState();MainMenuState.g_instance.OnUpgradeTouch();}, 0.3f, 1));
		}
	}
}
