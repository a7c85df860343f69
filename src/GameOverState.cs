/// <summary>The phase after the game has ended.</summary>
public class GameOverState : GameState {}
