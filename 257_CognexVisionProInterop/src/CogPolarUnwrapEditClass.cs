/*
 * Declares COM interop types for an edit component and connects its Resize event to managed
 * delegates. The interfaces map dispatch IDs to properties and a Refresh method, all handled by
 * the runtime. The event provider holds the source's connection-point container. On the first
 * handler added it finds the event connection point, then creates one sink helper per handler and
 * registers it with Advise; each sink forwards Resize calls to its delegate. Removing the last
 * handler, or disposing, unadvises the sinks and releases the connection point, so a later add
 * starts over.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
namespace Cognex.VisionPro.Interop
{
	/************************************************************************/
	/* Interface: CogPolarUnwrapEdit___v0
	/************************************************************************/
	[ComImport, TypeLibType(((short) 16)), Guid("C4C78A60-F6C4-499C-B0D3-22B002CCBBF9"), SuppressUnmanagedCodeSecurity]
	public interface CogPolarUnwrapEdit___v0
	{
		[DispId(1745027074)]object EditFrame
		{
			[DispId(1745027074), TypeLibFunc(((short) 0x40))]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
		}
		
		[DispId(1745027073)]CogPolarUnwrapTool Subject
		{
			[DispId(1745027073)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
			[DispId(1745027073)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param : In]
			[param : MarshalAs(UnmanagedType.Interface)]
			set;
		}
		
		[DispId(1745027072)]bool AutoCreateTool
		{
			[DispId(1745027072)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(1745027072)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param : In]
			set;
		}
		
		[DispId(1610809351)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Refresh();
		
		[DispId(1745027080)]object Controls
		{
			[DispId(1745027080), TypeLibFunc(((short) 0x40))]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
		}
		
	}
	
	/************************************************************************/
	/* CoClass: ToolEditOptionsClass
	/************************************************************************/
	
	/************************************************************************/
	/* Interface: _ToolEditOptions
	/************************************************************************/
	
	/************************************************************************/
	/* Interface: _CogPolarUnwrapEdit
	/************************************************************************/
	[ComImport, TypeLibType(((short) 0x10D0)), Guid("AB0CF0BE-F748-47A4-A31D-845155EED5B9"), SuppressUnmanagedCodeSecurity
	]
	public interface _CogPolarUnwrapEdit
	{
		[DispId(1610809351)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Refresh();
		
	}
	
	/************************************************************************/
	/* Event: __CogPolarUnwrapEdit
	/************************************************************************/
	[ComVisible(false)]
	public delegate void __CogPolarUnwrapEdit_ResizeEventHandler();
	
	[ComImport, InterfaceType(((short) 2)), TypeLibType(((short) 0x1090)), Guid(
		"36437CE4-259E-4304-A720-F8DF7D02D455"), SuppressUnmanagedCodeSecurity]
	public interface __CogPolarUnwrapEdit
	{
		/// <summary>
		/// With PreserveSig, no failure status from this call is turned into an exception.
		/// </summary>
		[DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]void Resize();
	}
	
	/************************************************************************/
	/* CoClass: CogPolarUnwrapEditClass
	/************************************************************************/
	[ComImport, ClassInterface(((short) 0)), Guid("B5EF9335-65FA-4F8E-9FCD-61DC9D90197E"), TypeLibType(((short) 0x0020))
		, SuppressUnmanagedCodeSecurity, ComSourceInterfaces("Cognex.VisionPro.Interop.__CogPolarUnwrapEdit\0\0")
	]
	public class CogPolarUnwrapEditClass : _CogPolarUnwrapEdit, CogPolarUnwrapEdit, __CogPolarUnwrapEdit_Event
	{
		[DispId(1610809351)]
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void Refresh();
		
	}
	
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class __CogPolarUnwrapEdit_SinkHelper : __CogPolarUnwrapEdit
	{
		/// <summary>
		/// The delegate that Resize invokes; add_Resize sets it only after Advise has succeeded.
		/// </summary>
		public __CogPolarUnwrapEdit_ResizeEventHandler m_ResizeDelegate;
		
		/// <summary>
		/// Cookie returned by Advise; remove_Resize and Dispose pass it to Unadvise to detach this
		/// sink.
		/// </summary>
		public int m_dwCookie;
		
		public void Resize()
		{
			// A sink whose delegate is still null ignores the event.
			if (m_ResizeDelegate != null)
			{
				m_ResizeDelegate();
				return;
			}
		}
		
		internal __CogPolarUnwrapEdit_SinkHelper()
		{
			m_dwCookie = 0;
			m_ResizeDelegate = null;
		}
	}
	
	/// <summary>Event provider</summary>
	internal sealed partial class __CogPolarUnwrapEdit_EventProvider : __CogPolarUnwrapEdit_Event, IDisposable
	{
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		
		private System.Collections.ArrayList m_aEventSinkHelpers;
		
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
			// The GUID built from these bytes selects which connection point the container
			// returns.
			System.Guid  tmp_guid = new System.  Guid(new byte[] {
			228, 124, 67, 54, 158, 37, 4, 67, 167, 32, 248, 223, 125, 2, 212, 85});
			m_ConnectionPointContainer.FindConnectionPoint(ref tmp_guid, out pCP);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) pCP;
			// A fresh list pairs with the new connection point, and both are cleared together when
			// the last handler is removed.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		
		public void add_Resize(__CogPolarUnwrapEdit_ResizeEventHandler h)
		{
			// Locks on the provider so that adds, removes and Dispose do not interleave on the
			// shared list and connection point.
			System.Threading.Monitor.Enter(this);
			try
			{
				// This is null on first use and again after the last handler was removed, so the
				// connection point is looked up anew.
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				__CogPolarUnwrapEdit_SinkHelper helper = new __CogPolarUnwrapEdit_SinkHelper();
				int cookie = 0;
				// Advise registers the sink with the source and returns the cookie needed to
				// detach it later; if Advise throws, nothing is added to the list.
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_ResizeDelegate = h;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		
		public void remove_Resize(__CogPolarUnwrapEdit_ResizeEventHandler h)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					// count is taken before any removal. The loop removes only the first sink
					// whose delegate equals h, so a handler added twice needs two removes.
					int count = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						do
						{
							__CogPolarUnwrapEdit_SinkHelper helper = (__CogPolarUnwrapEdit_SinkHelper) m_aEventSinkHelpers[index];
							if (((helper.m_ResizeDelegate != null) && (helper.m_ResizeDelegate.Equals(h))))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								// count is the size before RemoveAt, so 1 means the list is now
								// empty. For example, with two handlers count is 2 and the
								// connection stays; removing the remaining one gives count 1 and
								// releases it.
								if (count <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							index++;
						}
						while (index < count);
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		
		/// <summary>
		/// The cast requires the source to implement IConnectionPointContainer; nothing is
		/// connected until the first handler is added.
		/// </summary>
		public __CogPolarUnwrapEdit_EventProvider(object container)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container;
		}
		
		public void Dispose()
		{
			// Unadvises every remaining sink and releases the connection point; if no handler was
			// ever added, or all were removed, m_ConnectionPoint is null and nothing is done.
			lock (this) { if (m_ConnectionPoint != null) { foreach (__CogPolarUnwrapEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
			GC.SuppressFinalize(this);
			return;
		}
	}
}
