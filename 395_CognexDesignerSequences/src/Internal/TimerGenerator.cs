/*
 * Raises Triggered on each tick of a timer from the located IRuntimeTimerFactory, starting or
 * stopping the timer whenever Enabled is set.
 */
namespace Cognex.Designer.Sequences.Internal
{
	using System;
	using System.Runtime.Serialization;
	using Cognex.Designer.Core.Internal.Process;
	using Cognex.ServiceLocator;

	[DataContract(Name = "TimerGenerator")]
	public class TimerGenerator : TaskStartGenerator
	{
		public static readonly int DefaultInterval = 500;
		private int interval;
		private ITimer timer;

		public TimerGenerator()
		{
			Timer = Locator.Current.GetInstance<IRuntimeTimerFactory>().Create();
			Interval = DefaultInterval;
		}

		[DataMember(Order = 2)]
		public int Interval
		{
			get
			{
				return interval;
			}
			set
			{
				interval = value;
				Timer.Interval = value;
			}
		}

		private ITimer Timer
		{
			get
			{
				return timer;
			}
			set
			{
				// Assigning the same timer again returns early so Tick is not subscribed twice;
				// otherwise the handler moves from the old timer to the new one.
				if (timer == value)
				{
					return;
				}
				if (timer != null)
				{
					timer.Tick -= OnTimerTick;
				}
				timer = value;
				if (timer != null)
				{
					timer.Tick += OnTimerTick;
				}
			}
		}

		/// <summary>
		/// The data contract serializer does not run the constructor, so the timer is created here
		/// before members are assigned. Enabled (Order 1) is set before Interval (Order 2), so an
		/// enabled generator starts before its stored interval is applied.
		/// </summary>
		[OnDeserializing]
		private void OnDeserializingCreateTimer(StreamingContext context)
		{
			if (Timer == null)
				Timer = Locator.Current.GetInstance<IRuntimeTimerFactory>().Create();
		}

		public override string ToString()
		{
			return string.Format(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(7182), Interval);
		}

		protected override void OnEnabledChanged()
		{
			if (Enabled)
			{
				Timer.Start();
			}
			else
			{
				Timer.Stop();
			}
		}

		private void OnTimerTick(object sender, EventArgs e)
		{
			NotifyTrigger();
		}
	}
}
