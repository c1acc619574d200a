// The screen it leads to is not part of this code.
public class MainMenuToChallengesTransitionState : DNGameState {
}
