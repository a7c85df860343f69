/// <summary>The title phase the game starts in, before play.</summary>
public class IntroState : GameState {}
