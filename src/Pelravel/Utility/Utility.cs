/*
 * Coroutine that waits the given seconds, then runs the action if one was passed.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Pelravel.Utility
{
	public class Utility
	{
		public static IEnumerator WaitAction(Action action, float duration)
		{
			yield return new WaitForSeconds(duration);
			if (action != null)
			{
				action();
			}
		}
	}
}
