/*
 * COM interop declarations for a custom edit control, covering its event interface, its coclass
 * and a versioned property interface. Resize events arrive from COM through the dispatch interface
 * __CogCustomEdit. __CogCustomEdit_SinkHelper implements that interface and passes each call to
 * the managed delegate it holds. CogCustomEditClass is the coclass, and it names __CogCustomEdit
 * as its event source. Calls to Refresh and to the interface properties go to the COM object by
 * their DispIds, because these members have no managed bodies.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	#region __CogCustomEdit Interface
	/// <summary>
	/// Because this is a pure dispatch interface, COM delivers the event through IDispatch::Invoke,
	/// and Resize is matched by DispId 1.
	/// </summary>
	[ComImport, Guid("525526AD-8C36-42CF-B330-C414AE16670A"), SuppressUnmanagedCodeSecurity, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FHidden)]
	public interface __CogCustomEdit {
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x00000001)]
		void Resize();
	}
	#endregion
	#region __CogCustomEdit SinkHelper Class

	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class __CogCustomEdit_SinkHelper : __CogCustomEdit
	{
		/// <summary>
		/// The constructor sets this to zero, and nothing in the sink helper reads it.
		/// </summary>
		public int m_dwCookie;
		public __CogCustomEdit_ResizeEventHandler m_ResizeDelegate;

		/// <summary>
		/// The constructor is internal, so only this assembly can create sink instances.
		/// </summary>
		internal __CogCustomEdit_SinkHelper()
		{
			m_dwCookie = 0;
			m_ResizeDelegate = null;
		}

		public void Resize()
		{
			// If no handler is attached, the null check ignores the Resize call instead of
			// throwing a NullReferenceException back into COM.
			if (m_ResizeDelegate != null) m_ResizeDelegate();
		}
	}
	#endregion

	#region CogCustomEdit CoClass Internal Implementation Details
	[ComImport, Guid("7DE0DF6F-1902-4E4D-A91E-E3CAB5493A79"), SuppressUnmanagedCodeSecurity, TypeLibType((short)4304)]
	public interface _CogCustomEdit
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x6003005A)]
		void Refresh();
	}

	/// <summary>
	/// ComImport with ClassInterfaceType.None means the runtime creates the object by this CLSID
	/// through COM and exposes only the listed interfaces.
	/// </summary>
	[ComImport, Guid("C480E3F1-9A63-11D6-BDD1-0050DA5D0A21"), ClassInterface(ClassInterfaceType.None)]
	[SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FControl)]
	[ComSourceInterfaces(typeof(__CogCustomEdit))]
	public class CogCustomEditClass : _CogCustomEdit, CogCustomEdit, __CogCustomEdit_Event
	{
		/// <summary>
		/// The runtime supplies the body of this extern method, and it uses the same DispId as
		/// _CogCustomEdit.Refresh.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x6003005A)]
		public virtual extern void Refresh();
	}
	#endregion
	#region CogCustomEdit Interface
	[ComImport, SuppressUnmanagedCodeSecurity, Guid("82D64BE5-A000-11D6-BDD3-0050DA5D0A21"), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface CogCustomEdit___v0
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x6003005A)]
		void Refresh();
		/// <summary>
		/// Controls and EditFrame are get-only and are marshaled as IDispatch, so callers receive a
		/// plain object that they must cast or late-bind.
		/// </summary>
		[DispId(0x6803005B)] object Controls { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.IDispatch)][TypeLibFunc((short)0x40)][DispId(0x6803005B)] get; }
		[DispId(0x68030000)] object EditFrame { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.IDispatch)][TypeLibFunc((short)0x40)][DispId(0x68030000)] get; }
		/// <summary>
		/// ToolProgID is passed as a BSTR in both directions.
		/// </summary>
		[DispId(0x68030001)] string ToolProgID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)][DispId(0x68030001)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][param: In, MarshalAs(UnmanagedType.BStr)][DispId(0x68030001)] set; }
		[DispId(0x68030002)] bool AutoCreateTool { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(0x68030002)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][param: In][DispId(0x68030002)] set; }
		/// <summary>
		/// Subject is marshaled as a COM interface pointer typed as ICogTool.
		/// </summary>
		[DispId(0x68030003)] ICogTool Subject { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)][DispId(0x68030003)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][param: In, MarshalAs(UnmanagedType.Interface)][DispId(0x68030003)] set; }
	}
	#endregion

	/// <summary>
	/// ComVisible(false) keeps this delegate out of COM exposure, and its empty parameter list
	/// matches the Resize event.
	/// </summary>
	[ComVisible(false)] public delegate void __CogCustomEdit_ResizeEventHandler();

}
