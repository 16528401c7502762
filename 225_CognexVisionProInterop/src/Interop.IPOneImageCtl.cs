/*
 * Declares the COM event interface whose add and remove methods attach and detach Resize handlers
 * given as resize delegates.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Interop
{

	[ComVisible(false), ComImport(), Guid("F892B434-63B7-45C6-AEC1-D8966B40D59D"), TypeLibType(2)]
	internal interface __CogIPOneImageEdit_Event
	{
        void add_Resize(__CogIPOneImageEdit_ResizeEventHandler handler);
        void remove_Resize(__CogIPOneImageEdit_ResizeEventHandler handler);
	}

}
