/// <summary>
/// Leaves for the play state with the main menu over it.
/// </summary>
public class LoseToMainMenuTransitionState : DNGameState {

	public override void Init(){
		DNStateManager.GetInstance().ChangeState("prefabs/states/playstate");
		DNStateManager.GetInstance().PushState("prefabs/states/mainmenustate");
	}
}
