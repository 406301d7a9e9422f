/// <summary>
/// The round's two states, sent through Game.OnGameStateChange.
/// </summary>
public enum GameState
{
	Play,
	End
}
