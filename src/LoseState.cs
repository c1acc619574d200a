using UnityEngine.UI;

public class LoseState : DNGameState {

	public static LoseState g_instance;

	public Text reward;
	private int rewardCoins = 0;

	public override void Init(){
		g_instance = this;
	}

	public void SetReward(int coins){
		rewardCoins = coins;
		reward.text = coins.ToString();
	}

	/// <summary>
	/// Adds the round's coins once more and shows the doubled amount.
	/// </summary>
	public void DoubleReward(){
		GameData.GetInstance().AddCoins(rewardCoins);
		GameData.GetInstance().Save();
		reward.text = (rewardCoins * 2).ToString();
	}
}
