/*
 * Runs the pause screen: continue, or the Android back key, plays the hide tweens and pops this
 * state after 0.7 seconds, while exit pushes a transition state.
 */
using UnityEngine;
using DN;


public class PauseState : DNGameState 
{
	public DNButtonUpDownIcon continueButton;
	public DNButtonUpDownIcon exitButton;
	/// <summary>
	/// Set by the first continue so that further touches during the hide tweens cannot queue a
	/// second pop.
	/// </summary>
	private bool hiding = false;

	public PauseState():base()
    {
	}

    public override void Init()
    {
        exitButton.SetHandler(OnExitTouch);
        continueButton.SetHandler(OnContinueTouch);
    }

    void OnContinueTouch()
    {
        if (!hiding)
        {
            hiding = true;
            RunHideGuiTweens();
            AddGameObject(new DN.DNTimer(DN.DNStateManager.GetInstance().PopState, 0.7f, 1));
        }
    }

	void OnExitTouch()
	{
		DN.DNStateManager.GetInstance().PushState<PauseToMainMeneTransitionState>();
	}
	
	public override void OnAndroidBackTouch()
	{
		OnContinueTouch();
	}
}
