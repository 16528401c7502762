/*
 * Exposes one input pin typed by TypeProvider.NdmStoppedConstantsType. Notifying wraps that pin's
 * current value in an EnumWrapper and sends it through the device's INDMProvider.NotifyStopped.
 */
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Sequences;
namespace Cognex.Designer.Devices.IO.Blocks.NotificationModes;
internal class StoppedMode : IPlcNotificationMode
{
	private readonly Pin _reason;
	public IEnumerable<Pin> Pins => new Pin[1] { _reason }.OrderBy((Pin p) => p.Index);
	/// <summary>
	/// Throws on the cast if the device is not an INDMProvider.
	/// </summary>
	public void NotifyPlc(IFactoryProtocolDevice device)
	{
		((INDMProvider)device).NotifyStopped(new EnumWrapper(_reason.Value));
	}
	public StoppedMode()
	{
		Pin pin = new Pin();
		pin.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(2640);
		((Pin)pin).Type = TypeProvider.NdmStoppedConstantsType;
		((Pin)pin).IsInput = true;
		((Pin)pin).Index = 0;
		_reason = pin;
	}
}
