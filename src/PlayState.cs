/*
 * Registers itself on Init for GetInstance, shows the current coins, and counts its coin label to
 * a new value over 0.8 seconds.
 */
using UnityEngine.UI;

public class PlayState : DNGameState {

	public Text coins;

	private static PlayState instance;

	public static PlayState GetInstance(){
		return instance;
	}

	public override void Init(){
		instance = this;
		coins.text = GameData.GetInstance().GetCoins().ToString();
	}

	public void AnimateCoinsTo(int was_coins, int is_coins){
		AddGameObject(new TextAnimator(was_coins, is_coins, coins, 0.8f));
	}
}
