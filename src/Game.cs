using System;
using Pelravel.Ui;
using UnityEngine;

// The GamePlay scene's controller: the round starts with the scene and ends once, on End().
public class Game : MonoBehaviour
{
	[SerializeField] private Paddles paddles;
	[SerializeField] private GameOverUi gameOverUi;

	private static Game self;

	public static Action<GameState> OnGameStateChange = (a) => { };

	public static bool IsStarted { get; private set; }

	private void Awake()
	{
		self = this;
	}

	private void Start()
	{
		// Started first, so the HUD shows the score reset.
		IsStarted = true;
		Pelravel.Data.Data.Level.ResetScore();
		OnGameStateChange(GameState.Play);
		paddles.Move(true);
	}

	public static void End()
	{
		if (!IsStarted) return;

		IsStarted = false;
		self.paddles.Move(false);
		Pelravel.Data.Data.Level.CompleteGame();
		OnGameStateChange(GameState.End);
		self.gameOverUi.Show();
	}

	private void OnDestroy()
	{
		// A round left by a scene change no longer runs.
		if (self == this) IsStarted = false;
	}
}
