/*
 * Tutorial overlay that moves the challenges button to x = −90, aligns the hint arrow and text
 * with it, and bobs the arrow between y = −110 and −80. A tap is handled once: it hides the
 * overlay and 0.3 s later pushes the main-menu-to-challenges transition, without popping this
 * state first.
 */
using UnityEngine;
using UnityEngine.UI;

public class ForcedShowChallengesState : DNGameState {

	public DNGuiObject buttonGoChallenges;
	public GameObject hintArrow;
	public Text hintText;
	private bool hiding = false;

	public override void Init () {
		base.Init ();
		buttonGoChallenges.SetHandler(OnChallengesTouch);
		buttonGoChallenges.transform.localPosition = new Vector3(-90.0f, buttonGoChallenges.transform.localPosition.y, buttonGoChallenges.transform.localPosition.z);
		hintArrow.transform.localPosition = new Vector3(buttonGoChallenges.transform.localPosition.x, hintArrow.transform.localPosition.y, hintArrow.transform.localPosition.z);
		hintText.transform.localPosition = new Vector3(buttonGoChallenges.transform.localPosition.x, hintText.transform.localPosition.y, hintText.transform.localPosition.z);
	}

	public override void UpdateLogic (float dt){
		base.UpdateLogic (dt);
		hintArrow.transform.localPosition = new Vector3(hintArrow.transform.localPosition.x, -95.0f + Mathf.Sin(liveTime * 6.0f) * 15.0f, hintArrow.transform.localPosition.z);
	}

	private void OnChallengesTouch(){
		if (!hiding){
			hiding = true;
			RunHideGuiTweens();
			AddGameObject(new DNTimer(()=>{DNStateManager.GetInstance().PushState<MainMenuToChallengesTransitionState>();}, 0.3f, 1));
		}
	}
}
