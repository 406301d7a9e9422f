/*
 * Applies the serialized frame rate to Application.targetFrameRate once, on Awake.
 */
using UnityEngine;

public class FPSHandler : MonoBehaviour
{
	[SerializeField]
	private int fps = 60;

	private void Awake()
	{
		Application.targetFrameRate = fps;
	}
}
