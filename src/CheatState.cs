/*
 * Screen for adjusting gameplay settings at runtime. Init copies the saved upgrade count and three
 * static Constants values into the widgets, then registers the touch handlers. Each button and
 * check box writes straight into GameData or a static Constants field, so any code that reads them
 * later sees the change; this class saves nothing itself.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CheatState : DNGameState{

	public Text upgrades;
	public DNGuiObject upgradesUp;
	public DNGuiObject upgradesDown;
	public DNGuiObject backButton;

	public DNCheckBox gravity;
	public DNCheckBox tetris;
	public Text shapes;
	public DNGuiObject shapesUp;
	public DNGuiObject shapesDown;


	public override void Init(){
		upgrades.text = GameData.GetInstance().GetUpgradesPurchased().ToString();
		upgradesUp.SetHandler(OnUpgradesUpTouch);
		upgradesDown.SetHandler(OnUpgradesDownTouch);
		backButton.SetHandler(OnApplyTouch);
		gravity.isChecked = Constants.PERMANENT_HIGH_GRAVITY;
		gravity.SetHandler(OnGravityTouch);
		tetris.isChecked = Constants.FORBID_TETRIS_SHAPES;
		tetris.SetHandler(OnTetrisTouch);
		shapes.text = Constants.SPECIAL_SHAPES_PERCENTAGE.ToString();
		shapesUp.SetHandler(OnShapesUpTouch);
		shapesDown.SetHandler(OnShapesDownTouch);
	}

	public void OnUpgradesUpTouch(){
		GameData.GetInstance().SetUpgradesPurchased(GameData.GetInstance().GetUpgradesPurchased() + 1);
		upgrades.text = GameData.GetInstance().GetUpgradesPurchased().ToString();
	}

	public void OnUpgradesDownTouch(){
		GameData.GetInstance().SetUpgradesPurchased(GameData.GetInstance().GetUpgradesPurchased() - 1);
		upgrades.text = GameData.GetInstance().GetUpgradesPurchased().ToString();
	}

	/// <summary>
	/// Order matters: the play state first replaces this screen, then the main menu is pushed on
	/// top of it.
	/// </summary>
	public void OnApplyTouch(){
		DNStateManager.GetInstance().ChangeState("prefabs/states/playstate");
		DNStateManager.GetInstance().PushState("prefabs/states/mainmenustate");
	}

	public void OnGravityTouch(){
		Constants.PERMANENT_HIGH_GRAVITY = gravity.isChecked;
	}

	public void OnTetrisTouch(){
		Constants.FORBID_TETRIS_SHAPES = tetris.isChecked;
	}

	/// <summary>
	/// Steps by 5 and clamps at 100, so 98 + 5 = 103 becomes 100; the down handler mirrors this
	/// with a floor of 0.
	/// </summary>
	public void OnShapesUpTouch(){
		Constants.SPECIAL_SHAPES_PERCENTAGE += 5;
		if (Constants.SPECIAL_SHAPES_PERCENTAGE > 100){
			Constants.SPECIAL_SHAPES_PERCENTAGE = 100;
		}
		shapes.text = Constants.SPECIAL_SHAPES_PERCENTAGE.ToString();
	}

	public void OnShapesDownTouch(){
		Constants.SPECIAL_SHAPES_PERCENTAGE -= 5;
		if (Constants.SPECIAL_SHAPES_PERCENTAGE < 0){
			Constants.SPECIAL_SHAPES_PERCENTAGE = 0;
		}
		shapes.text = Constants.SPECIAL_SHAPES_PERCENTAGE.ToString();
	}
}
