/*
 * Notification mode with a single int-array input pin, whose value NotifyPlc passes unchanged to
 * the device's NotifyJobState.
 */
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Devices.IO.Blocks.NotificationModes
{
	internal class JobStateMode : IPlcNotificationMode
	{
		private readonly GenericPin<int[]> _jobStateOutput;

		/// <summary>
		/// There is only one pin, so OrderBy only turns the array into the enumerable the interface
		/// expects.
		/// </summary>
		public IEnumerable<Pin> Pins => new GenericPin<int[]>[1] { _jobStateOutput }.OrderBy(p => p.Index);

		public void NotifyPlc(IFactoryProtocolDevice device)
		{
			device.NotifyJobState(_jobStateOutput.Value);
		}

		public JobStateMode()
		{
			_jobStateOutput = new GenericPin<int[]> { Name = Constants.JOBSTATE_PIN_NAME, Type = typeof(int[]), IsInput = true, Index = 0 };
		}
	}
}
