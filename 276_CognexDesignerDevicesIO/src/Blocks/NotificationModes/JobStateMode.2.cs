/*
 * Provides one input pin that carries an int array. When asked to notify, it casts the device to
 * INDMProvider and passes that pin's current value to NotifyJobState.
 */
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Sequences;
namespace Cognex.Designer.Devices.IO.Blocks.NotificationModes;
internal class JobStateMode : IPlcNotificationMode
{
	private readonly GenericPin<int[]> _currentJob;
	public IEnumerable<Pin> Pins => new GenericPin<int[]>[1] { _currentJob }.OrderBy((GenericPin<int[]> p) => p.Index);
	/// <summary>
	/// The pin value is read at call time, so the pin must be set before this runs. A device that
	/// is not an INDMProvider makes the cast throw.
	/// </summary>
	public void NotifyPlc(IFactoryProtocolDevice device)
	{
		((INDMProvider)device).NotifyJobState(_currentJob.Value);
	}
	public JobStateMode()
	{
		GenericPin<int[]> genericPin = new GenericPin<int[]>();
		genericPin.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(2624);
		((Pin)genericPin).Type = typeof(int[]);
		((Pin)genericPin).IsInput = true;
		((Pin)genericPin).Index = 0;
		_currentJob = genericPin;
	}
}
