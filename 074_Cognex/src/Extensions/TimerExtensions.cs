/*
 * Shorthands for System.Threading.Timer. Clear stops it by setting due time and period to -1 ms
 * (infinite), and Change schedules one firing with no repeat.
 */
using System;
using System.Threading;

namespace Cognex.Extensions
{
	public static class TimerExtensions
	{
		private static readonly TimeSpan _infinitely = TimeSpan.FromMilliseconds(-1.0);

		public static void Clear(this Timer timer)
		{
			timer.Change(_infinitely, _infinitely);
		}

		public static void Change(this Timer timer, TimeSpan dueTime)
		{
			timer.Change(dueTime, _infinitely);
		}
	}
}
