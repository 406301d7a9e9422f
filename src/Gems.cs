using System;
using UnityEngine;

// A gem the ball takes: raises OnGemCollect, then hides.
public class Gems : MonoBehaviour
{
	public static Action OnGemCollect = () => { };

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.GetComponent<Ball>() == null) return;

		OnGemCollect();
		gameObject.SetActive(false);
	}
}
