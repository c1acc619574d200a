public class PauseToMainMeneTransitionState : LoseToMainMenuTransitionState {
}
