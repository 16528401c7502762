/*
 * Declares two enums whose attributes set display labels and sort order: the industrial protocols
 * EtherNet/IP, PROFINET and SLMP plus None, and two simulator types.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Devices;
using Cognex.VisionPro.Comm;

namespace Cognex.Designer.VisionPro.CommCard.Helpers
{
	public enum FFPConstants
	{
		[Order(0)]
		None = 0,
		[Order(1)]
		[DisplayName("EtherNet/IP")]
		EthernetIP = 1,
		[Order(2)]
		[DisplayName("PROFINET")]
		Profinet = 2,
		[Order(3)]
		[DisplayName("SLMP")]
		Slmp = 3,
	}

	public enum SimulatorTypeConstants
	{
		[DisplayName("Vision Controller")]
		VisionController = 0,
		PC = 1,
	}
}
