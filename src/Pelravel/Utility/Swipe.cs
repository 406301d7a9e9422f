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
			if (Vector3.Distance(startPosition, endPosition) > MAX_DISTANCE)
			{
				Vector3 vector = endPosition - startPosition;
				vector.Normalize();
				float angleToX = Mathf.Acos(Vector2.Dot(vector, dirX)) * Mathf.Rad2Deg;
				float angleToY = Mathf.Acos(Vector2.Dot(vector, dirY)) * Mathf.Rad2Deg;
				if (angleToX < MAX_RANGE)
				{
					SwipeDirection swipeDirection = SwipeDirection.Right;
					direction = swipeDirection;
					return swipeDirection;
				}
				if (180f - angleToX < MAX_RANGE)
				{
					SwipeDirection swipeDirection2 = SwipeDirection.Left;
					direction = swipeDirection2;
					return swipeDirection2;
				}
				if (angleToY < MAX_RANGE)
				{
					SwipeDirection swipeDirection3 = SwipeDirection.Up;
					direction = swipeDirection3;
					return swipeDirection3;
				}
				if (180f - angleToY < MAX_RANGE)
				{
					SwipeDirection swipeDirection4 = SwipeDirection.Down;
					direction = swipeDirection4;
					return swipeDirection4;
				}
			}
			SwipeDirection swipeDirection5 = SwipeDirection.Tap;
			direction = swipeDirection5;
			return swipeDirection5;
		}
	}
}
