/*
 * Defines two signal transition values, rising edge and falling edge, for use by the view models.
 */
namespace Cognex.Designer.Devices.IO.IDE.ViewModels
{
	public enum NdmTransition
	{
		RisingEdge,
		FallingEdge
	}
}
