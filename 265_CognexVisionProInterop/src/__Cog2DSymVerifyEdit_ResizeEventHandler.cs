/*
 * Parameterless handler type for the control's Resize event, hidden from COM.
 */
using System.Runtime.InteropServices;
namespace Cognex.VisionPro.Interop
{
	[ComVisible(false)]
	public delegate void __Cog2DSymVerifyEdit_ResizeEventHandler();
}
