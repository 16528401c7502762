/*
 * Receives Resize calls from the native control and forwards each one to a single managed
 * delegate.
 */
using System.Runtime.InteropServices;
namespace Cognex.VisionPro.Interop
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class __Cog2DSymVerifyEdit_SinkHelper : __Cog2DSymVerifyEdit
	{
		public __Cog2DSymVerifyEdit_ResizeEventHandler m_ResizeDelegate;

		/// <summary>
		/// Holds the connection cookie, which starts at zero.
		/// </summary>
		public int m_dwCookie;

		public void Resize()
		{
			// If no handler is attached, the event is dropped.
			if (m_ResizeDelegate != null)
			{
				m_ResizeDelegate();
				return;
			}
		}

		internal __Cog2DSymVerifyEdit_SinkHelper()
		{
			m_dwCookie = 0;
			m_ResizeDelegate = null;
		}
	}
}
