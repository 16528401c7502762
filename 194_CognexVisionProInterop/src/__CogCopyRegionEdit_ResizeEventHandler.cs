/*
 * Handler signature for the control's Resize event, which carries no arguments.
 */
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Interop
{
	[ComVisible(false)]
	public delegate void __CogCopyRegionEdit_ResizeEventHandler();
}
