using System.Collections;
using UnityEngine;

namespace Pelravel.Extensions
{
	public static class RectTransformExtensions
	{
		/// <summary>
		/// Shakes count times, to +amount and -amount in turn, speed shakes per second; ends where it started.
		/// </summary>
		public static IEnumerator ShakeRect(this RectTransform rect, Vector2 amount, float speed, int count)
		{
			Vector2 start = rect.anchoredPosition;
			for (int i = 0; i < count; i++)
			{
				Vector2 side = i % 2 == 0 ? start + amount : start - amount;
				// Out and back: two legs per shake.
				yield return Effect.MoveRect(rect, start, side, start, 0.5f / speed);
			}
			rect.anchoredPosition = start;
		}
	}
}
