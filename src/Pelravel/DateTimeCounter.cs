/*
 * Wall-clock stopwatch on DateTime.Now that adds the length of each Start–Stop run to a running
 * total. Example: running 3 s, stopping, then running 2 s and stopping gives TotalElapsedTime 5 s
 * and LastElapsedTime 2 s.
 */
using System;

namespace Pelravel
{
	[Serializable]
	public class DateTimeCounter
	{
		[NonSerialized]
		private DateTime startDateTime;
		[NonSerialized]
		private DateTime endDateTime;
		[NonSerialized]
		private bool isStart;
		[NonSerialized]
		private const string GAME_NOT_START = "Game not started yet.";
		[NonSerialized]
		private TimeSpan elapsedTimeSpan = new TimeSpan(0L);

		public DateTimeCounter()
		{
			isStart = false;
		}

		public TimeSpan TotalElapsedTime
		{
			get
			{
				return elapsedTimeSpan;
			}
		}

		public TimeSpan CurrentElapsedTime
		{
			get
			{
				if (isStart)
				{
					return DateTime.Now.Subtract(startDateTime);
				}
				return new TimeSpan(0L);
			}
		}

		public TimeSpan LastElapsedTime
		{
			get
			{
				return endDateTime.Subtract(startDateTime);
			}
		}

		/// <summary>
		/// A Start while running is ignored, so the current run keeps its start time.
		/// </summary>
		public void Start()
		{
			if (!isStart)
			{
				isStart = true;
				startDateTime = DateTime.Now;
			}
		}

		public void Stop()
		{
			if (isStart)
			{
				isStart = false;
				endDateTime = DateTime.Now;
				elapsedTimeSpan = elapsedTimeSpan.Add(endDateTime.Subtract(startDateTime));
			}
		}

		/// <summary>
		/// Clears only the total; a run in progress continues and is added on its next Stop.
		/// </summary>
		public void Reset()
		{
			elapsedTimeSpan = new TimeSpan(0L);
		}
	}
}
