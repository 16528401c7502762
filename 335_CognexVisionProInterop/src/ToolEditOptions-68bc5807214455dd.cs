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
		/// <summary>
		/// Invoked from Resize; while null, Resize does nothing, so the COM event has no effect
		/// until a handler is set.
		/// </summary>
		public __CogImageSharpnessEdit_ResizeEventHandler m_ResizeDelegate;

		/// <summary>
		/// Starts at 0 and is never changed inside this class; holding the connection cookie is
		/// left to the code that creates the sink.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// Called by the COM editor through the event interface, not by managed code; the delegate
		/// runs synchronously on the caller's thread.
		/// </summary>
		public void Resize()
		{
			if (m_ResizeDelegate != null)
			{
				m_ResizeDelegate();
				return;
			}
		}

		internal __CogImageSharpnessEdit_SinkHelper()
		{
			m_dwCookie = 0;
			m_ResizeDelegate = null;
		}
	}
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[SuppressUnmanagedCodeSecurity]
	[Guid("020F3A52-4C7B-46C5-B9EB-A36031F58A54")]
	public class ToolEditOptionsClass : _ToolEditOptions, ToolEditOptions
	{
		/// <summary>
		/// Must keep DispId 1610809346, matching _ToolEditOptions.Refresh, because late-bound calls
		/// dispatch by that id.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610809346)]
		public virtual extern void Refresh();
	}
	[Guid("D1964C87-568B-4837-AC38-218ECAF02F4A")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[SuppressUnmanagedCodeSecurity]
	[ComImport]
	public interface _ToolEditOptions
	{
		[DispId(1610809346)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Refresh();
	}
	[ComImport]
	[Guid("8347121E-6825-49BE-B949-95F112AEA6BA")]
	[SuppressUnmanagedCodeSecurity]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface __CogImageSharpnessEdit
	{
		/// <summary>
		/// Matches DispId 1 in the editor's event source; PreserveSig passes the return value
		/// through unchanged instead of converting failures to exceptions.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Runtime)]
		void Resize();
	}
	[ComVisible(false)]
	public delegate void __CogImageSharpnessEdit_ResizeEventHandler();
}
