/*
 * Display names for acquisition trigger modes; TriggerModeToStringConverter maps four of them to
 * and from enum values.
 */
namespace Cognex.VisionPro.WpfControls.TrevistaSetup.Models
{
	public class TriggerModeStrings
	{
		public const string Manual = "Manual";
		public const string FreeRun = "Free Run";
		public const string HardwareAuto = "Hardware Auto";
		public const string HardwareSemiAuto = "Hardware Semi-Auto";
		public const string Slave = "Slave";
	}
}
