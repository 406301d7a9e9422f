/*
 * Extension form of Effect.MoveTransform, which returns that coroutine unchanged over the given
 * duration.
 */
using System.Collections;
using UnityEngine;

namespace Pelravel.Extensions
{
	public static class TransformExtensions
	{
		public static IEnumerator MoveTransform(this Transform transform, Vector3 from, Vector3 to, float duration)
		{
			return Effect.MoveTransform(transform, from, to, duration);
		}
	}
}
