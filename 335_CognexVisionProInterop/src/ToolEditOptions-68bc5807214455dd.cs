/*
 * Declares a hidden COM dispatch interface with one Resize call at dispatch ID 1, a parameterless
 * delegate type, and a sealed class that implements the interface by forwarding each Resize call
 * to its delegate field.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class __CogImageSharpnessEdit_SinkHelper : __CogImageSharpnessEdit
	{
		public __CogImageSharpnessEdit_ResizeEventHandler m_ResizeDelegate;

		public int m_dwCookie;

		public void Resize()
		{
			// With no delegate assigned, Resize returns without doing anything.
			if (m_ResizeDelegate != null)
			{
				m_ResizeDelegate();
				return;
			}
		}

		internal __CogImageSharpnessEdit_SinkHelper()
		{
			// Only internal code can construct this, starting with a zero cookie and no delegate.
			m_dwCookie = 0;
			m_ResizeDelegate = null;
		}
	}
	[ComImport]
	[Guid("8347121E-6825-49BE-B949-95F112AEA6BA")]
	[SuppressUnmanagedCodeSecurity]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface __CogImageSharpnessEdit
	{
		/// <summary>
		/// Dispatch calls reach Resize by this ID, not by name.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Runtime)]
		void Resize();
	}
	[ComVisible(false)]
	public delegate void __CogImageSharpnessEdit_ResizeEventHandler();
}
