/*
 * Notification mode with no input pins; NotifyPlc only tells the device that it is running.
 */
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Devices.IO.Blocks.NotificationModes
{
	internal class RunningMode : IPlcNotificationMode
	{
		public IEnumerable<Pin> Pins => new Pin[0].OrderBy(p => p.Index);

		public void NotifyPlc(IFactoryProtocolDevice device)
		{
			device.NotifyRunning();
		}
	}
}
