/*
 * Wraps an ActiveX edit control for a fit-ellipse tool so .NET code can call it and receive its
 * Resize event. Callers use the control through the dispatch interfaces and coclass declared here.
 * The event provider links the control's outgoing interface to .NET delegates. Adding a handler
 * finds the connection point on first use, advises a new sink helper and keeps it in a list. The
 * control then calls Resize on that helper, which invokes the stored delegate. Removing the last
 * handler, or calling Dispose, unadvises the sinks and releases the connection point.
 */
namespace Cognex.VisionPro.Interop
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Security;
	using System.Threading;

	/// <summary>
	/// One sink object is advised per added handler; the COM source calls its Resize method
	/// whenever the control raises the event.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
	public sealed class __CogFitEllipseEdit_SinkHelper : __CogFitEllipseEdit
	{
		/// <summary>
		/// Cookie returned by Advise; remove_Resize and Dispose pass it back to Unadvise to detach
		/// exactly this sink.
		/// </summary>
		public int m_dwCookie;
		public __CogFitEllipseEdit_ResizeEventHandler m_ResizeDelegate;
		/// <summary>
		/// With no delegate assigned, the callback is silently dropped.
		/// </summary>
		public void Resize()
		{
			if (this.m_ResizeDelegate != null)
			{
				this.m_ResizeDelegate();
			}
		}

		internal __CogFitEllipseEdit_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_ResizeDelegate = null;
		}
	}

	internal sealed partial class __CogFitEllipseEdit_EventProvider : __CogFitEllipseEdit_Event, IDisposable
	{
		/// <summary>
		/// Requires the container set by the constructor; looks up the connection point whose
		/// interface GUID matches the outgoing __CogFitEllipseEdit interface, and starts an empty
		/// sink list.
		/// </summary>
		private void Init()
		{
			IConnectionPoint punkContainer = null;
			Guid iidContainer = typeof(__CogFitEllipseEdit).GUID;
			this.m_ConnectionPointContainer.FindConnectionPoint(ref iidContainer, out punkContainer);
			this.m_ConnectionPoint = punkContainer;
			this.m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Locks on this, the same monitor remove_Resize and Dispose use, so the list and
		/// connection point change under one lock.
		/// </summary>
		public void add_Resize(__CogFitEllipseEdit_ResizeEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (null == this.m_ConnectionPoint)
				{
					// Connection point is null both before first use and after the last handler
					// was removed, so Init runs again in either case.
					this.Init();
				}
				__CogFitEllipseEdit_SinkHelper helper = new __CogFitEllipseEdit_SinkHelper();
				int cookie = 0;
				// Advise happens before the delegate is stored; a Resize arriving in between finds
				// a null delegate and is ignored.
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_ResizeDelegate = handler;
				this.m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Removes only the first helper whose delegate equals the handler, so a handler added
		/// twice needs two removals; an unknown handler changes nothing.
		/// </summary>
		public void remove_Resize(__CogFitEllipseEdit_ResizeEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						__CogFitEllipseEdit_SinkHelper helper = (__CogFitEllipseEdit_SinkHelper)this.m_aEventSinkHelpers[i];
						if ((helper.m_ResizeDelegate != null) && helper.m_ResizeDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							// count was taken before RemoveAt, so 1 means the list is now empty;
							// the connection point is released and both fields reset, forcing the
							// next add to call Init.
							if (count == 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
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
		/// The cast throws if the object lacks IConnectionPointContainer; no connection point is
		/// looked up until a handler is added.
		/// </summary>
		public __CogFitEllipseEdit_EventProvider(object pIConnectionPointContainer)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)pIConnectionPointContainer;
		}

		public void Dispose()
		{
			// Unadvises every remaining sink by cookie, then releases the connection point; a
			// second call finds it null and does nothing.
			lock (this) { if (m_ConnectionPoint != null) { foreach (__CogFitEllipseEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
			GC.SuppressFinalize(this);
		}

		private IConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;
	}

	/// <summary>
	/// Declares the same members and DispIds as _CogFitEllipseEdit under its own interface GUID.
	/// </summary>
	[ComImport, SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FHidden), Guid("7D97F52F-816C-4488-AC10-3D7E1E021A7C")]
	public interface CogFitEllipseEdit___v0
	{
		[DispId(0x68030002)]
		bool AutoCreateTool { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030002)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030002)] [param: In] set; }
		[DispId(0x68030001)]
		CogFitEllipseTool Subject { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030001)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030001)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001A)]
		void Refresh();
		[DispId(0x68030000)]
		object EditFrame { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x68030000)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
		[DispId(0x6803001B)]
		object Controls { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001B), TypeLibFunc(TypeLibFuncFlags.FHidden)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
	}

	/// <summary>
	/// COM class for the control; ComSourceInterfaces names __CogFitEllipseEdit as its event
	/// source, and each extern member is forwarded to the COM object.
	/// </summary>
	[ComImport, Guid("99EF5633-F68B-4125-828D-B690A48AB116"), ClassInterface(ClassInterfaceType.None), SuppressUnmanagedCodeSecurity, ComSourceInterfaces("Cognex.VisionPro.Interop.__CogFitEllipseEdit\0\0"), TypeLibType(TypeLibTypeFlags.FControl)]
	public class CogFitEllipseEditClass : _CogFitEllipseEdit, CogFitEllipseEdit, __CogFitEllipseEdit_Event
	{
		[DispId(0x68030002)]
		public virtual extern bool AutoCreateTool { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030002)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030002)] [param: In] set; }
		[DispId(0x68030001)]
		public virtual extern CogFitEllipseTool Subject { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030001)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030001)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001A)]
		public virtual extern void Refresh();
		[DispId(0x68030000)]
		public virtual extern object EditFrame { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x68030000)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
		[DispId(0x6803001B)]
		public virtual extern object Controls { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001B), TypeLibFunc(TypeLibFuncFlags.FHidden)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
	}

	/// <summary>
	/// Dual interface for the control: AutoCreateTool, the Subject tool, Refresh, and the hidden
	/// EditFrame and Controls objects.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden), Guid("3A7E5F7A-D39F-4A41-BA20-EC04F175FD86"), SuppressUnmanagedCodeSecurity]
	public interface _CogFitEllipseEdit
	{
		[DispId(0x68030002)]
		bool AutoCreateTool { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030002)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030002)] [param: In] set; }
		[DispId(0x68030001)]
		CogFitEllipseTool Subject { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030001)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030001)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003001A)]
		void Refresh();
		[DispId(0x68030000)]
		object EditFrame { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x68030000)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
		[DispId(0x6803001B)]
		object Controls { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001B), TypeLibFunc(TypeLibFuncFlags.FHidden)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
	}

	/// <summary>
	/// Dispatch-only outgoing interface that the control calls; the sink helper implements it to
	/// receive Resize.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("58FCB5B3-BDCD-404D-BABD-203DA990CCC6"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FHidden), SuppressUnmanagedCodeSecurity]
	public interface __CogFitEllipseEdit
	{
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(1)]
		void Resize();
	}

	/// <summary>
	/// Handler type stored in each sink helper; ComVisible(false) keeps it out of COM exposure.
	/// </summary>
	[ComVisible(false)]
	public delegate void __CogFitEllipseEdit_ResizeEventHandler();
}
