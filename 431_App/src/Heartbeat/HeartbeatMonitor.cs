/*
 * Configures two timers and subscribes handlers to both. The DispatcherTimer runs at Send priority
 * and ticks on the dispatcher of the thread that constructs it. The System.Timers.Timer raises
 * Elapsed on a thread-pool thread. The constructor only configures and subscribes, and neither
 * timer is started here.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Threading;
using Timer = System.Timers.Timer;

namespace Heartbeat;

internal partial class HeartbeatMonitor
{
	private readonly DispatcherTimer _dispatcherTimer;

	private readonly Timer _timer;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public HeartbeatMonitor()
	{
		var dispatcherTimer = new DispatcherTimer(DispatcherPriority.Send);
		// ToTimeSpan(10.0) yields 10 milliseconds, while the Timer keeps its default 100 ms
		// interval.
		SetInterval(dispatcherTimer, ToTimeSpan(10.0));
		_dispatcherTimer = dispatcherTimer;
		AddTickHandler(_dispatcherTimer, new EventHandler(OnDispatcherTimerTick));
		_timer = new Timer();
		AddElapsedHandler(_timer, new ElapsedEventHandler(OnTimerElapsed));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static TimeSpan ToTimeSpan(double interval)
	{
		return TimeSpan.FromMilliseconds(interval);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetInterval(object o1, TimeSpan o2)
	{
		((DispatcherTimer)o1).Interval = o2;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void AddTickHandler(object o1, object o2)
	{
		((DispatcherTimer)o1).Tick += (EventHandler)o2;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void AddElapsedHandler(object o1, object o2)
	{
		((Timer)o1).Elapsed += (ElapsedEventHandler)o2;
	}
}
