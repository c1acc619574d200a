using UnityEngine;

/// <summary>
/// The start: sets up the ad shell, opens the play state with the main menu over it, and hands
/// each frame's time to the states.
/// </summary>
public class Main : MonoBehaviour {

	void Awake(){
		Module.InitAndroidCustomAPI();
		DNStateManager.GetInstance().ChangeState("prefabs/states/playstate");
		DNStateManager.GetInstance().PushState("prefabs/states/mainmenustate");
	}

	void Update(){
		DNStateManager.GetInstance().UpdateLogic(Time.deltaTime);
	}
}
