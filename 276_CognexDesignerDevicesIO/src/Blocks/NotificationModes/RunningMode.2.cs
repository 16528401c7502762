/*
 * Exposes no pins. When notifying, it casts the device to INDMProvider and calls NotifyRunning
 * with no data.
 */
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Sequences;
namespace Cognex.Designer.Devices.IO.Blocks.NotificationModes;
internal class RunningMode : IPlcNotificationMode
{
	public IEnumerable<Pin> Pins => new Pin[0].OrderBy((Pin p) => p.Index);
	public void NotifyPlc(IFactoryProtocolDevice device)
	{
		((INDMProvider)device).NotifyRunning();
	}
}
