using Cognex.Designer;
using Cognex.Designer.Core;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IO;
using Cognex.Diagnostics;

namespace Cognex.Designer.InSight.IO
{
	/// <summary>
	/// Class name under which the application identifies this component, independent of the C# type
	/// name.
	/// </summary>
	[TypeName("PrioDevice")]
	public class PrioDevice : IApplicationComponent
	{
		private Handle _handle;

		public Handle Handle
		{
			get
			{
				return _handle;
			}
			set
			{
				_handle = value;
			}
		}

		public void Registered()
		{
		}

		/// <summary>
		/// The int scheduleType is cast straight to PrioEventScheduleType; C# enum casts do not
		/// check the value, so out-of-range numbers pass through unchanged.
		/// </summary>
		[ComponentZoneAttribute("Runtime")]
		[Published("PrioEventScheduling")]
		public PrioScheduledEventToken ScheduleEvent(string eventName, int scheduleType, double scheduleValue, PrioState relativeState)
		{
			// "as" gives null, rather than throwing, when this device is no provider or the provider
			// returns a token of another type, so callers must handle a null result.
			return (this as IPrecisionIOEventProvider)?.ScheduleEvent(eventName, (Cognex.Designer.Devices.IO.Helpers.PrioEventScheduleType)scheduleType, scheduleValue, relativeState) as PrioScheduledEventToken;
		}

		[ComponentZoneAttribute("Runtime")]
		[Published("PrioEventScheduling")]
		public PrioScheduledEventToken ScheduleEventRelativeToTimeStamp(string eventName, double timeMs, double relativeTimeStampMs)
		{
			return null;
		}

		[Published("PrioEventScheduling")]
		[ComponentZoneAttribute("Runtime")]
		public bool CancelEvent(PrioScheduledEventToken token)
		{
			// Forwards the token unchanged, so the provider decides what a null or
			// already-cancelled token returns; a device that is no provider cancels nothing.
			return (this as IPrecisionIOEventProvider)?.CancelEvent(token) ?? false;
		}

		[ComponentZoneAttribute("Runtime")]
		[Published]
		public void SetOutput(int outputBank, int outputLineNumber, int valueToSet)
		{
		}

		[Published]
		[ComponentZoneAttribute("Runtime")]
		public void SetOutputs(int outputBank, int valuesToSet, int mask)
		{
		}

		[Published]
		[ComponentZoneAttribute("Runtime")]
		public PrioState ReadState()
		{
			return null;
		}

		[Published]
		[ComponentZoneAttribute("Runtime")]
		public double ReadTimeStamp()
		{
			return 0;
		}

		[Published]
		[ComponentZoneAttribute("Runtime")]
		public int ReadBank(int bank)
		{
			return 0;
		}

		[ComponentZoneAttribute("Runtime")]
		[Published]
		public bool ReadLine(int bank, int lineNumber)
		{
			return false;
		}
	}
}
