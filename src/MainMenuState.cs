public class MainMenuState : DNGameState {

	public static MainMenuState g_instance;

	public override void Init(){
		g_instance = this;
	}

	/// <summary>
	/// Buys the next upgrade when the coins cover its price, else does nothing.
	/// </summary>
	public void OnUpgradeTouch(){
		GameData data = GameData.GetInstance();
		int price = data.GetNextUpgradePrice();
		if (data.GetCoins() >= price){
			data.AddCoins(-price);
			data.SetUpgradesPurchased(data.GetUpgradesPurchased() + 1);
			data.Save();
		}
	}
}
