using System;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Tells whether a time has passed since the tick count was last set; it starts as if the
	/// given duration had already passed.
	/// </summary>
	internal sealed class DurationCheck
	{
		private int mTickCount;

		public DurationCheck(int elapsedAtStart)
		{
			mTickCount = Environment.TickCount - elapsedAtStart;
		}

		/// <summary>
		/// Restarts the time from now.
		/// </summary>
		public void SetTickCount()
		{
			mTickCount = Environment.TickCount;
		}

		/// <summary>
		/// True once at least the given number of milliseconds have passed since the last SetTickCount.
		/// </summary>
		public bool TimeElapsed(int milliseconds)
		{
			return unchecked(Environment.TickCount - mTickCount) >= milliseconds;
		}
	}
}
