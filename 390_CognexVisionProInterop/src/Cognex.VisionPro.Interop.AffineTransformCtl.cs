/*
 * Receives Resize callbacks from the COM event source and forwards each one to its single stored
 * delegate, keeping the cookie that identifies this sink's subscription.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class __CogAffineXformEdit_SinkHelper : __CogAffineXformEdit
	{
		public __CogAffineXformEdit_ResizeEventHandler m_ResizeDelegate;
		public int m_dwCookie;

		public void Resize()
		{
			if (this.m_ResizeDelegate != null)
			{
				this.m_ResizeDelegate();
			}
		}
		internal __CogAffineXformEdit_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_ResizeDelegate = null;
		}
	}
}
