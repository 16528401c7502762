/*
 * Declares COM interop wrappers for two display controls, a status bar and a toolbar. Each control
 * has a dual interface, a coclass whose extern members the runtime forwards to the COM object by
 * dispatch ID, and an event provider that finds the control's event connection point and later
 * unadvises its sinks. The provider keeps the container from its constructor, and Init must run
 * before Dispose can do anything, because Init sets the connection point and the sink list. Sink
 * helpers carry the cookie that Dispose hands back to Unadvise. The toolbar also has a style enum
 * whose two sets of names share values.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Collections;
namespace Cognex.VisionPro.Interop
{
	#region URT type library.
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class __CogDisplayStatusBar_SinkHelper : __CogDisplayStatusBar
	{
		/// <summary>
		/// Cookie for this sink's connection: zero until it is set, then passed to Unadvise by
		/// Dispose for each helper in the provider's list.
		/// </summary>
		public int m_dwCookie;
		internal __CogDisplayStatusBar_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}


	internal sealed partial class __CogDisplayStatusBar_EventProvider : __CogDisplayStatusBar_Event, IDisposable 
	{
		/// <summary>
		/// Kept from the constructor; Init asks it for the connection point of the event interface.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer ConnectionPointContainer;
		/// <summary>
		/// Sink helpers whose cookies Dispose unadvises. Init creates the list and Dispose sets it
		/// to null, so it is only enumerated while m_ConnectionPoint is non-null.
		/// </summary>
		ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint  m_ConnectionPoint;
		/// <summary>
		/// Looks up the connection point for the event interface named by the GUID built below,
		/// then starts an empty sink list. Call it after construction and before any sink is added.
		/// </summary>
		void Init()
		{
			
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pcp = null;
			
			Guid g;

			g = new Guid(new byte[] { 0xb9, 0xe0, 0xc, 0x3f, 0x25, 0xd1, 0x34, 0x4b, 0x90, 0xd7, 0x94, 0x4e, 0xc, 0x72, 0x54, 0x40 });
			// This ComTypes signature turns a failing HRESULT into an exception. If the container
			// lacks this interface, m_ConnectionPoint stays null and Dispose then skips teardown.
			ConnectionPointContainer.FindConnectionPoint(ref g, out pcp);		
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pcp;
			m_aEventSinkHelpers = new ArrayList();			
		}

		/// <summary>
		/// Casting here makes an argument that is not a connection point container fail at
		/// construction with InvalidCastException. A null argument passes the cast and fails only
		/// when Init uses it.
		/// </summary>
		public __CogDisplayStatusBar_EventProvider(object pIConnectionPointContainer)
		{
					
			ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pIConnectionPointContainer;
		}
		/// <summary>
		/// Dispose unadvises every sink and releases the connection point, then SuppressFinalize stops the garbage
		/// collector from running it a second time.
		/// </summary>
		public void Dispose() 
		{			
			// Sinks are unadvised before the connection point is released because Unadvise is
			// called on it. Setting both fields to null under the lock makes a second Dispose skip
			// straight to SuppressFinalize.
			lock (this) { if (m_ConnectionPoint != null) { foreach (__CogDisplayStatusBar_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
			GC.SuppressFinalize (this);
		}
	}


    /// <summary>
    /// Coclass the runtime activates for the status bar. Each extern member becomes a call through
    /// the COM interface member with the same dispatch ID, and ComSourceInterfaces names the event
    /// interface exposed to .NET.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [SuppressUnmanagedCodeSecurity]
    [Guid("9C3DC355-2B8B-43B3-A129-FAB648ACEB68")]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.__CogDisplayStatusBar\0\0")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FControl)]
    public class CogDisplayStatusBarClass : _CogDisplayStatusBar, CogDisplayStatusBar, __CogDisplayStatusBar_Event 
    {
		/// <summary>
		/// These dispatch IDs, 0x68030000 through 0x68030006, must match _CogDisplayStatusBar
		/// member for member, because both describe the same COM members.
		/// </summary>
		[DispId(0x68030000)]
		public extern virtual object Controls { [MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(0x68030001)]
		public extern virtual bool ShowToolTips { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		[DispId(0x68030002)]
		public extern virtual string CoordinateSpaceName { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		[DispId(0x68030003)]
		public extern virtual bool AllowUserSpaceChange { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		[DispId(0x68030004)]
		public extern virtual bool ShowPixelValuePane { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		[DispId(0x68030005)]
		public extern virtual bool ShowZoomPane { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		[DispId(0x68030006)]
		public extern virtual CogDisplay Display { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

	#endregion URT type library.

    /// <summary>
    /// Dual interface implemented by the status bar coclass. For a ComImport interface, the
    /// declaration order sets the vtable slots, so reordering members would send calls to the wrong
    /// COM method.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FOleAutomation)]
    [Guid("7D7D960C-0895-4EA3-8CD5-B8891EB8F089")]
    [SuppressUnmanagedCodeSecurity]
    public interface _CogDisplayStatusBar 
    {
		[DispId(0x68030000)]
		object Controls { [MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(0x68030001)]
		bool ShowToolTips { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		[DispId(0x68030002)]
		string CoordinateSpaceName { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		[DispId(0x68030003)]
		bool AllowUserSpaceChange { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		[DispId(0x68030004)]
		bool ShowPixelValuePane { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		[DispId(0x68030005)]
		bool ShowZoomPane { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		[DispId(0x68030006)]
		CogDisplay Display { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// Toolbar counterpart of the status bar interface: four members, with Style typed as
    /// CogToolbarStyles. Declaration order again fixes the vtable slots.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FOleAutomation)]
    [Guid("FC8F01CF-9123-44F8-A631-07FE6CACC504")]
    [SuppressUnmanagedCodeSecurity]
    [ComImport]
    public interface _CogDisplayToolbar 
    {
		[DispId(0x68030000)]
		object Controls { [MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(0x68030001)]
		bool ShowToolTips { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		[DispId(0x68030002)]
		CogDisplay Display { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		[DispId(0x68030003)]
		CogToolbarStyles Style { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

	#region URT type library.

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class __CogDisplayToolbar_SinkHelper : __CogDisplayToolbar
	{
		/// <summary>
		/// Same role as the status bar helper's cookie: zero until set, and used by the toolbar
		/// provider's Dispose to unadvise.
		/// </summary>
		public int m_dwCookie;
		internal __CogDisplayToolbar_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}

	internal sealed partial class __CogDisplayToolbar_EventProvider : __CogDisplayToolbar_Event, IDisposable 
	{
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer ConnectionPointContainer;
		ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint  m_ConnectionPoint;
		/// <summary>
		/// Same steps as the status bar's Init, but the GUID selects the toolbar's event interface.
		/// </summary>
		void Init()
		{
			
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pcp = null;
			
			Guid g;

			// The byte order here follows the Guid(byte[]) constructor, where the first three
			// fields are little-endian, so it does not read like the string form.
			g = new Guid(new byte[] { 0x0a, 0x3c, 0x38, 0xa0, 0xac, 0x70, 0xfe, 0x4c, 0x8c, 0x65, 0xc0, 0xf2, 0x2a, 0x77, 0xba, 0xf5 });
			ConnectionPointContainer.FindConnectionPoint(ref g, out pcp);		
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pcp;
			m_aEventSinkHelpers = new ArrayList();			
		}

		public __CogDisplayToolbar_EventProvider(object pIConnectionPointContainer)
		{
					
			ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pIConnectionPointContainer;
		}
		/// <summary>
		/// Dispose unadvises every sink and releases the connection point, then SuppressFinalize stops the garbage
		/// collector from running it a second time.
		/// </summary>
		public void Dispose() 
		{			
			// Same teardown order and same repeat-call guard as the status bar provider.
			lock (this) { if (m_ConnectionPoint != null) { foreach (__CogDisplayToolbar_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
			GC.SuppressFinalize (this);
		}
	}


	/// <summary>
	/// cogToolbarStandard is 0 and cogToolbarFlat is 1. The Style-named aliases map to those same
	/// numbers, so turning 1 back into a name may return either name.
	/// </summary>
	[Guid("E45DD9A6-32C5-480F-8418-378224D14364")]
	public enum CogToolbarStyles
	{
		cogToolbarStandard,
		cogToolbarFlat,
		cogToolbarStyleNormal = cogToolbarStandard,
		cogToolbarStyleFlat = cogToolbarFlat
	}

	/// <summary>
	/// Coclass for the toolbar; it has the same structure as the status bar coclass, with the
	/// toolbar's event source interface.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[Guid("212ECF50-BEF7-4646-A12E-8ACD69299C70")]
	[TypeLibType(TypeLibTypeFlags.FControl)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	[ComSourceInterfaces("Cognex.VisionPro.Interop.__CogDisplayToolbar\0\0")]
	public class CogDisplayToolbarClass : _CogDisplayToolbar, CogDisplayToolbar, __CogDisplayToolbar_Event 
	{
		/// <summary>
		/// Dispatch IDs 0x68030000 through 0x68030003 must match _CogDisplayToolbar exactly.
		/// </summary>
		[DispId(0x68030000)]
		public extern virtual object Controls { [MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(0x68030001)]
		public extern virtual bool ShowToolTips { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		[DispId(0x68030002)]
		public extern virtual CogDisplay Display { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
		[DispId(0x68030003)]
		public extern virtual CogToolbarStyles Style { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
	}
	#endregion URT type library.
}
