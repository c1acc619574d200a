/*
 * Credits screen whose back button hides the GUI and pops the state after 0.55 s; the hiding flag
 * stops a second tap from popping twice.
 */
using UnityEngine;



public class CreditsState : DNGameState {
	public DNGuiObject buttonBack;
	private bool hiding = false;

	public override void Init () {
		base.Init ();
		buttonBack.SetHandler (OnBackTouch);
	}
	
	private void OnBackTouch(){
		if (!hiding){
			hiding = true;
			RunHideGuiTweens(); 
			AddGameObject(new DNTimer(DNStateManager.GetInstance().PopState, 0.55f, 1));
		}
	}

	private void OnHideEnded(){
		DNStateManager.GetInstance().PopState();
	}

	public override void OnAndroidBackTouch () {
		OnBackTouch();
	}
}
