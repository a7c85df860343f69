/// <summary>The phase offering to continue after a defeat.</summary>
public class ContinueState : GameState {}
