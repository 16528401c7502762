/*
 * Notification mode with one reason pin. NotifyPlc wraps that pin's value in an EnumWrapper and
 * passes it to the device's NotifyStopped.
 */
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Devices.IO.Blocks.NotificationModes
{
	internal class StoppedMode : IPlcNotificationMode
	{
		public IEnumerable<Pin> Pins => new Pin[1] { _addReasonPin }.OrderBy(p => p.Index);

		public void NotifyPlc(IFactoryProtocolDevice device)
		{
			device.NotifyStopped(new EnumWrapper(_addReasonPin.Value));
		}

		public StoppedMode()
		{
			// A plain Pin is used because its type comes from TypeProvider.NdmStoppedConstantsType
			// at runtime, not from a generic argument.
			_addReasonPin = new Pin { Name = Constants.ADD_REASON_PIN_NAME, Type = TypeProvider.NdmStoppedConstantsType, IsInput = true, Index = 0 };
		}

		private readonly Pin _addReasonPin;
	}
}
