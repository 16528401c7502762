/*
 * Converts in both directions between CogAcqTriggerModelConstants values and the display strings
 * in TriggerModeStrings, so a binding can show a trigger mode as text and write a chosen text
 * back. Four modes are mapped each way. Anything else, in either direction, throws instead of
 * returning a fallback value.
 */
using System;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Windows.Data;
using Cognex.VisionPro.WpfControls.TrevistaSetup.Models;

namespace Cognex.VisionPro.WpfControls.TrevistaSetup.Implementation.Internal
{
	[ValueConversion(typeof(CogAcqTriggerModelConstants), typeof(string))]
	public class TriggerModeToStringConverter : IValueConverter
    {
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
			// The nullable cast yields null for a null value and for any boxed object that is not
			// this enum.
			var trigger = value as CogAcqTriggerModelConstants?;
			if (trigger != null)
			{
				CogAcqTriggerModelConstants trig = (CogAcqTriggerModelConstants)trigger;
				switch (trig)
				{
					case CogAcqTriggerModelConstants.Manual:         return TriggerModeStrings.Manual;
					case CogAcqTriggerModelConstants.FreeRun:        return TriggerModeStrings.FreeRun;
					case CogAcqTriggerModelConstants.Auto:   return TriggerModeStrings.HardwareAuto;
					case CogAcqTriggerModelConstants.Semi:   return TriggerModeStrings.HardwareSemiAuto;
				}
			}

			// Reached for null, for other types and for enum members outside the four cases.
			throw new Exception(string.Format("Conversion of TriggerMode {0} is not supported", value));
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
			var str = value as string;
			if (str != null)
			{

				// Matching is exact and case-sensitive. The Slave string has no case, so it throws
				// below.
				switch (str)
				{
					case TriggerModeStrings.Manual: return CogAcqTriggerModelConstants.Manual;
					case TriggerModeStrings.FreeRun: return CogAcqTriggerModelConstants.FreeRun;
					case TriggerModeStrings.HardwareAuto: return CogAcqTriggerModelConstants.Auto;
					case TriggerModeStrings.HardwareSemiAuto: return CogAcqTriggerModelConstants.Semi;
				}
			}

			throw new Exception(string.Format("Conversion of {0} is not supported", value));
		}
	}
}
