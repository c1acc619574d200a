/// <summary>
/// Opening it marks the notify question as asked and saves at once.
/// </summary>
public class WantToBeNotifiedState : DNGameState {

	public override void Init(){
		GameData.GetInstance().OnNotifyAsked();
	}
}
