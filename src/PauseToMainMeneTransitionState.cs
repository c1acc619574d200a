/// <summary>
/// Inherits Init unchanged: rebuilds play with the main menu on top.
/// </summary>
public class PauseToMainMeneTransitionState : LoseToMainMenuTransitionState {
}
