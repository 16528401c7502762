/*
 * Exposes two boolean input pins. When notifying, it passes the faulted value and then the stopped
 * value to the device's INDMProvider.NotifySystemStatus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Sequences;
namespace Cognex.Designer.Devices.IO.Blocks.NotificationModes;
internal class SystemStatusMode : IPlcNotificationMode
{
	private readonly GenericPin<bool> _stopped;
	private readonly GenericPin<bool> _faulted;
	/// <summary>
	/// Sorting by Index puts faulted (index 0) before stopped (index 1), whatever order the array
	/// literal uses.
	/// </summary>
	public IEnumerable<Pin> Pins => new Pin[2] { _faulted, _stopped }.OrderBy((Pin p) => p.Index);
	public void NotifyPlc(IFactoryProtocolDevice device)
	{
		((INDMProvider)device).NotifySystemStatus(_faulted.Value, _stopped.Value);
	}
	public SystemStatusMode()
	{
		// The stopped pin is built first but gets index 1, so construction order does not decide
		// the order of Pins.
		GenericPin<bool> genericPin = new GenericPin<bool>
		{
			Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(2666)
		};
		((Pin)genericPin).Type = typeof(bool);
		((Pin)genericPin).IsInput = true;
		((Pin)genericPin).Index = 1;
		_stopped = genericPin;
		GenericPin<bool> genericPin2 = new GenericPin<bool>();
		genericPin2.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(2690);
		((Pin)genericPin2).Type = typeof(bool);
		((Pin)genericPin2).IsInput = true;
		((Pin)genericPin2).Index = 0;
		_faulted = genericPin2;
	}
}
