using System;
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Interop
{
	internal delegate void __CogIPOneImageEdit_ResizeEventHandler();

	[ComVisible(false), ComImport(), Guid("F892B434-63B7-45C6-AEC1-D8966B40D59D"), TypeLibType(2)]
	internal interface __CogIPOneImageEdit_Event
	{
        void add_Resize(__CogIPOneImageEdit_ResizeEventHandler handler);
        void remove_Resize(__CogIPOneImageEdit_ResizeEventHandler handler);
	}

	/// <summary>
	/// One sink per subscribed handler, pairing the handler with its connection cookie.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), TypeLibType(2), ComVisible(false)]
	internal sealed class __CogIPOneImageEdit_SinkHelper
	{
		/// <summary>
		/// Cookie from Advise, which Unadvise needs to drop this sink's connection.
		/// </summary>
		public int m_dwCookie;

        public __CogIPOneImageEdit_ResizeEventHandler m_ResizeDelegate;
	}
}
