/*
 * Receives the control's Resize calls as a __CogCaliperEdit implementation and forwards each to
 * the one handler stored by __CogCaliperEdit_EventProvider, along with the cookie used to unadvise
 * it.
 */
namespace Cognex.VisionPro.Interop
{
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Security;

	[ComVisible(false)]
	public delegate void __CogCaliperEdit_ResizeEventHandler();

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class __CogCaliperEdit_SinkHelper : __CogCaliperEdit
	{
		public int m_dwCookie;
		public __CogCaliperEdit_ResizeEventHandler m_ResizeDelegate;

		public void Resize()
		{
			if (m_ResizeDelegate != null)
				m_ResizeDelegate();
		}

		internal __CogCaliperEdit_SinkHelper()
		{
			m_dwCookie = 0;
			m_ResizeDelegate = null;
		}
	}
}
