/*
 * Declares the COM interop surface for an edit control that works on a two-image min/max tool. The
 * control can be driven through its properties, which get or set the tool it edits and an
 * auto-create flag, and through Refresh. Its one event, Resize, reaches .NET through a connection
 * point. The event provider finds that connection point on first subscription, gives each delegate
 * its own sink helper with an advise cookie, and unadvises the sinks on removal or Dispose. All
 * provider state is guarded by locking the provider instance.
 */
namespace Cognex.VisionPro.Interop
{
	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Security;
	using System.Threading;

	/// <summary>
	/// Runtime-implemented COM interface; each accessor is dispatched by the DispId shown, and
	/// object-typed properties come back as raw IDispatch.
	/// </summary>
	[ComImportAttribute()]
	[SuppressUnmanagedCodeSecurityAttribute()]
	[GuidAttribute("B3DB7BBD-0A84-11D6-BD97-0050DA5D0A21")]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface CogIPMinMaxEdit___v0
	{
		[DispId(1745027074)]
		object EditFrame
		{
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			[DispId(1745027074)]
			[return: MarshalAsAttribute(UnmanagedType.IDispatch)]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			get;
		}
		[DispId(1745027073)]
		CogIPTwoImageMinMaxTool Subject
		{
			[DispId(1745027073)]
			[return: MarshalAsAttribute(UnmanagedType.Interface)]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			get;
			[DispId(1745027073)]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[param: MarshalAsAttribute(UnmanagedType.Interface)]
			[param: InAttribute()]
			set;
		}
		[DispId(1745027072)]
		bool AutoCreateTool
		{
			[DispId(1745027072)]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			get;
			[DispId(1745027072)]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[param: InAttribute()]
			set;
		}
		[DispId(1610809373)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void Refresh();
		[DispId(1745027102)]
		object Controls
		{
			[return: MarshalAsAttribute(UnmanagedType.IDispatch)]
			[DispId(1745027102)]
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			get;
		}
	}

	/// <summary>
	/// .NET signature of the Resize event, invoked by a sink helper when the control fires it.
	/// </summary>
	[ComVisibleAttribute(false)]
	public delegate void __CogIPMinMaxEdit_ResizeEventHandler();

	/// <summary>
	/// Outgoing dispatch interface that the control calls; the sink helper implements it to receive
	/// Resize.
	/// </summary>
	[ComImport()]
	[GuidAttribute("25FF16C6-62AC-4FDB-94E9-8BDCFB9E249C")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[SuppressUnmanagedCodeSecurity()]
	public interface __CogIPMinMaxEdit
	{
		[PreserveSig()]
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1)]
		void Resize();
	}
    
	/// <summary>
	/// ClassInterfaceType.None keeps COM from seeing any interface on the sink except
	/// __CogIPMinMaxEdit.
	/// </summary>
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class __CogIPMinMaxEdit_SinkHelper : __CogIPMinMaxEdit
	{
		/// <summary>
		/// Delegate for this one subscription, plus the cookie Advise returned for it, which
		/// Unadvise needs later.
		/// </summary>
		public __CogIPMinMaxEdit_ResizeEventHandler m_ResizeDelegate;
		public int m_dwCookie;

		public void Resize()
		{
			// Copying to a local first means the delegate that passed the null check is the one
			// invoked, even if the field changes in between.
			__CogIPMinMaxEdit_ResizeEventHandler resizeDelegate = m_ResizeDelegate;
			if( resizeDelegate != null )
				resizeDelegate();
		}

		internal __CogIPMinMaxEdit_SinkHelper()
		{
			m_dwCookie = 0;
			m_ResizeDelegate = null;
		}
	}

	internal sealed partial class __CogIPMinMaxEdit_EventProvider : __CogIPMinMaxEdit_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Runs only under the provider lock, from add_Resize, when no connection point is held; it
		/// also starts a new, empty sink list.
		/// </summary>
		private void Init()
		{
			IConnectionPoint pConnectionPoint = null;
			Guid iidRequired = new Guid(new byte[] {198, 22, 255, 37, 172, 98, 219, 79, 148, 233, 139, 220, 251, 158, 36, 156});
			m_ConnectionPointContainer.FindConnectionPoint(ref iidRequired, out pConnectionPoint);
			m_ConnectionPoint = pConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Each call advises a new sink, so adding the same delegate twice makes it run twice per
		/// Resize.
		/// </summary>
		public void add_Resize(__CogIPMinMaxEdit_ResizeEventHandler d)
		{
			Monitor.Enter(this);
			try
			{
				if( null == m_ConnectionPoint )
				{
					Init();
				}

				__CogIPMinMaxEdit_SinkHelper EventSinkHelper = new __CogIPMinMaxEdit_SinkHelper();
				int dwCookie = 0;
				// The delegate is stored only after Advise, so a Resize that arrives in between
				// finds a null delegate and is skipped.
				m_ConnectionPoint.Advise(EventSinkHelper, out dwCookie);
				EventSinkHelper.m_dwCookie = dwCookie;
				EventSinkHelper.m_ResizeDelegate = d;
				m_aEventSinkHelpers.Add(EventSinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
        
		/// <summary>
		/// Removes only the first sink whose delegate Equals d; a delegate that matches no sink
		/// leaves everything unchanged.
		/// </summary>
		public void remove_Resize(__CogIPMinMaxEdit_ResizeEventHandler d)
		{
			Monitor.Enter(this);

			try
			{
				if( m_aEventSinkHelpers != null )
				{
					int helperCount = m_aEventSinkHelpers.Count;

					for( int i = 0; i < helperCount; ++i )
					{
						__CogIPMinMaxEdit_SinkHelper helper = (__CogIPMinMaxEdit_SinkHelper) m_aEventSinkHelpers[i];
						if( helper.m_ResizeDelegate != null && helper.m_ResizeDelegate.Equals(d) == true )
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(helper.m_dwCookie);

							// helperCount was read before RemoveAt, so 1 means the list is now
							// empty; the connection point is released and the fields are cleared
							// so the next add_Resize calls Init again.
							if( helperCount == 1 )
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}

							break;
						}
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// The passed object must implement IConnectionPointContainer, or the cast throws; no
		/// connection point is looked up until the first add_Resize.
		/// </summary>
		public __CogIPMinMaxEdit_EventProvider(Object punkContainer)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer) punkContainer;
		}

		/// <summary>
		/// Unadvises every remaining sink and releases the connection point; the container
		/// reference itself is kept.
		/// </summary>
		public void Dispose()
		{
			lock (this) { if (m_ConnectionPoint != null) { foreach (__CogIPMinMaxEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
			GC.SuppressFinalize(this);
		}
	}

	[ComImport()]
	[GuidAttribute("8DD6DCF5-FFE3-44E6-894F-A1C298C80BB2")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[SuppressUnmanagedCodeSecurity()]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface _CogIPMinMaxEdit
	{
		[DispId(1610809373)]
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Refresh();
	}
    
	/// <summary>
	/// Creatable control class whose ComSourceInterfaces entry names __CogIPMinMaxEdit as its event
	/// source; Refresh is forwarded to COM by the runtime.
	/// </summary>
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FControl)]
	[GuidAttribute("B3DB7BBE-0A84-11D6-BD97-0050DA5D0A21")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces(typeof(__CogIPMinMaxEdit))]
	[SuppressUnmanagedCodeSecurity()]
	public class CogIPMinMaxEditClass : _CogIPMinMaxEdit, CogIPMinMaxEdit, __CogIPMinMaxEdit_Event
    {
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1610809373)]
		public virtual extern void Refresh();
	}

}
