/*
 * Classifies a drag as a swipe direction or Tap, and keeps the last result in a static field.
 */
using UnityEngine;

namespace Pelravel.Utility
{
	public class Swipe
	{
		private static float MAX_DISTANCE = 20f;
		private static float MAX_RANGE = 45f;
		private static Vector2 dirX = new Vector2(1f, 0f);
		private static Vector2 dirY = new Vector2(0f, 1f);
		private static SwipeDirection direction;

		public static SwipeDirection Direction
		{
			get
			{
				return direction;
			}
		}

		public static SwipeDirection GetDirection(Vector3 startPosition, Vector3 endPosition)
		{
			// A drag of 20 units or less is a Tap. Example: (0,0) to (30,10) is about 31.6 long
			// and lies about 18 degrees from +X, so it is Right. Only x and y enter the angles. A
			// drag exactly on a 45-degree diagonal matches no branch and becomes Tap.
			if (Vector3.Distance(startPosition, endPosition) > MAX_DISTANCE)
			{
				Vector3 vector = endPosition - startPosition;
				vector.Normalize();
				float angleToX = Mathf.Acos(Vector2.Dot(vector, dirX)) * Mathf.Rad2Deg;
				float angleToY = Mathf.Acos(Vector2.Dot(vector, dirY)) * Mathf.Rad2Deg;
				if (angleToX < MAX_RANGE)
				{
					direction = SwipeDirection.Right;
					return direction;
				}
				if (180f - angleToX < MAX_RANGE)
				{
					direction = SwipeDirection.Left;
					return direction;
				}
				if (angleToY < MAX_RANGE)
				{
					direction = SwipeDirection.Up;
					return direction;
				}
				if (180f - angleToY < MAX_RANGE)
				{
					direction = SwipeDirection.Down;
					return direction;
				}
			}
			direction = SwipeDirection.Tap;
			return direction;
		}
	}
}
