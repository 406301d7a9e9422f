using UnityEngine;

// While the round runs, a paddle contact scores a point and a spike contact ends the round.
public class Ball : MonoBehaviour
{
	private void OnCollisionEnter2D(Collision2D collision)
	{
		if (!Game.IsStarted) return;

		if (collision.gameObject.CompareTag("Paddle"))
			Pelravel.Data.Data.Level.AddScore(1);
		else if (collision.gameObject.CompareTag("Spike"))
			Game.End();
	}
}
