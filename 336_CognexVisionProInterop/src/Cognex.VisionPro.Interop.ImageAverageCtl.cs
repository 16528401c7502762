/*
 * Bridges a COM control's Resize event to .NET delegates. The event provider finds the event's
 * connection point lazily on the first added handler, wraps each handler in a sink helper advised
 * on that point, and keeps the helpers with their cookies. COM calls a helper's Resize, which
 * invokes its delegate. Removing the last handler, or disposing, releases the connection point so
 * that a later add finds it again. The remaining types declare the COM class, its interfaces and
 * the delegate.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class __CogImageAverageEdit_SinkHelper : __CogImageAverageEdit
	{
		/// <summary>
		/// Set by the provider only after Advise returns, so a Resize arriving before then hits the
		/// null check and is ignored.
		/// </summary>
		public __CogImageAverageEdit_ResizeEventHandler m_ResizeDelegate ;
		/// <summary>
		/// Cookie from Advise, handed back to Unadvise to detach this sink.
		/// </summary>
		public int m_dwCookie ;

		public void Resize()
		{
			if (this.m_ResizeDelegate != null)
			{
				this.m_ResizeDelegate() ;
				return ;
			}
		}

		internal __CogImageAverageEdit_SinkHelper()
		{
			m_dwCookie = 0 ;
			m_ResizeDelegate = null ;
		}
	}

	internal sealed partial class __CogImageAverageEdit_EventProvider : __CogImageAverageEdit_Event, System.IDisposable
	{
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer ;
		private System.Collections.ArrayList m_aEventSinkHelpers ;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint ;
  
		/// <summary>
		/// Looks up the connection point for the sink interface identified by guidSink and starts
		/// an empty helper list; add_Resize calls this only while m_ConnectionPoint is null.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null ;
			System.Guid guidSink = new System.Guid(new byte[] { 238, 121, 208, 94, 93, 44, 201, 74, 151, 13, 71, 116, 200, 242, 2, 254 }) ;
			m_ConnectionPointContainer.FindConnectionPoint(ref guidSink, out pCP) ;
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pCP ;
			m_aEventSinkHelpers = new System.Collections.ArrayList() ;
		}
		/// <summary>
		/// Each call makes its own helper and subscription, so adding the same handler twice
		/// advises twice and needs two removals.
		/// </summary>
		public void add_Resize(__CogImageAverageEdit_ResizeEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					this.Init() ;
				}

				__CogImageAverageEdit_SinkHelper helper = new __CogImageAverageEdit_SinkHelper() ;
				int cookie = 0 ;
				m_ConnectionPoint.Advise(helper, out cookie) ;
				helper.m_dwCookie = cookie ;
				helper.m_ResizeDelegate = handler ;
				m_aEventSinkHelpers.Add(helper) ;
			}
		}
		/// <summary>
		/// Removes only the first helper whose delegate equals the handler; an unknown handler
		/// changes nothing.
		/// </summary>
		public void remove_Resize(__CogImageAverageEdit_ResizeEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int helperCount = m_aEventSinkHelpers.Count ;
					for (int index = 0 ; index < helperCount ; index ++)
					{
						__CogImageAverageEdit_SinkHelper helper = (__CogImageAverageEdit_SinkHelper)m_aEventSinkHelpers[index] ;
						if (helper.m_ResizeDelegate != null && helper.m_ResizeDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index) ;
							m_ConnectionPoint.Unadvise(helper.m_dwCookie) ;
							// helperCount was read before RemoveAt, so 1 means the list is now
							// empty. With two helpers, the first removal keeps the connection
							// point, and the second releases it and nulls the fields so the next
							// add runs Init again.
							if (helperCount == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint) ;
								m_ConnectionPoint = null ;
								m_aEventSinkHelpers = null ;
							}
							break ;
						}
					}
				}
			}
		}
		public __CogImageAverageEdit_EventProvider(object obj)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)obj ;
		}
		public void Dispose()
		{
			// Unadvises every remaining helper before releasing the point; a second Dispose finds
			// m_ConnectionPoint null and does nothing.
			lock (this) { if (m_ConnectionPoint != null) { foreach (__CogImageAverageEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
			System.GC.SuppressFinalize(this) ;
		}
	}
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("21BC3863-6DB8-4E61-87D5-F6B5851025B6")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComSourceInterfaces("Cognex.VisionPro.Interop.__CogImageAverageEdit\0\0")]
	[SuppressUnmanagedCodeSecurity]
	public class CogImageAverageEditClass : _CogImageAverageEdit, CogImageAverageEdit, __CogImageAverageEdit_Event

	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809356)]
		public virtual extern void Refresh() ;
	}
	[Guid("2194352A-1A58-4ED7-84D1-49105D8B2B2E")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	[SuppressUnmanagedCodeSecurity]
	public interface _CogImageAverageEdit
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809356)]
		void Refresh();
	}
	[Guid("5ED079EE-2C5D-4AC9-970D-4774C8F202FE")]
	[ComImport]
	[SuppressUnmanagedCodeSecurity]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface __CogImageAverageEdit
	{
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Resize();
	}
	[ComVisible(false)]
	public delegate void __CogImageAverageEdit_ResizeEventHandler() ;
}
