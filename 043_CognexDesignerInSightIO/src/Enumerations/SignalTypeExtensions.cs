/*
 * Extension methods on SignalType that read an attribute from the enum member through
 * EnumHelper.GetEnumAttribute and answer which details apply and whether input or output is
 * allowed; a missing attribute gives None or false.
 */
using System;

namespace Cognex.Designer.InSight.IO.Enumerations
{
	public static class SignalTypeExtensions
	{
		public static SignalTypeDetails GetDetails(this SignalType signalType, bool isLedConfigurationSupported, LineDirection direction)
		{
			DetailsAttribute attribute = Cognex.Designer.Utils.EnumHelper.GetEnumAttribute<DetailsAttribute>(signalType);
			// Both filters must pass, e.g. an LED-only attribute on a device without LED support
			// gives None, as does a fixed direction unlike the one asked.
			if (attribute != null && (!attribute.OnlyIfLedConfigurationSupported || isLedConfigurationSupported) && (!attribute.SupportedDirection.HasValue || attribute.SupportedDirection == direction))
			{
				return attribute.Type;
			}
			return SignalTypeDetails.None;
		}

		public static bool ValidForInput(this SignalType signalType)
		{
			SignalDirectionAttribute attribute = Cognex.Designer.Utils.EnumHelper.GetEnumAttribute<SignalDirectionAttribute>(signalType);
			if (attribute != null)
			{
				return attribute.IsInput;
			}
			return false;
		}

		public static bool ValidForOutput(this SignalType signalType)
		{
			SignalDirectionAttribute attribute = Cognex.Designer.Utils.EnumHelper.GetEnumAttribute<SignalDirectionAttribute>(signalType);
			if (attribute != null)
			{
				return attribute.IsOutput;
			}
			return false;
		}
	}
}
