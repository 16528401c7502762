/*
 * Managed sink that the connection point calls on resize; it forwards the call to the stored
 * handler, and its cookie lets the provider unadvise exactly this sink.
 */
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Interop
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class __CogCopyRegionEdit_SinkHelper : __CogCopyRegionEdit
	{
		public __CogCopyRegionEdit_ResizeEventHandler m_ResizeDelegate;

		public int m_dwCookie;

		public void Resize()
		{
			if (m_ResizeDelegate != null)
			{
				m_ResizeDelegate();
			}
		}

		internal __CogCopyRegionEdit_SinkHelper()
		{
			m_dwCookie = 0;
			m_ResizeDelegate = null;
		}
	}
}
