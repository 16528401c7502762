/*
 * Declares COM-imported views of a fit-line editing control: a dispatch interface with its frame,
 * tool subject, auto-create flag, controls and Refresh, a narrower interface with Refresh alone, a
 * coclass whose extern members the runtime forwards to the COM object, and the Resize event
 * plumbing. Resize callbacks arrive through a sink object advised on the control's connection
 * point. The event provider keeps one sink per added handler, guarded by a lock on itself, and
 * looks up the connection point only when the first handler is added.
 */
namespace Cognex.VisionPro.Interop {
using System.Runtime.InteropServices.ComTypes;
using System;
using Cognex.VisionPro;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
  /// <summary>
  /// Each member's DispId matches the one on the same-named member of CogFitLineEditClass, so the
  /// interface and the class name the same COM members.
  /// </summary>
  [ComImport, SuppressUnmanagedCodeSecurity, TypeLibType((short) 0x10), Guid("CA3E58A0-8D37-47CC-BF15-0B4D119F8B96")]
  public interface CogFitLineEdit{
/// <summary>
/// EditFrame and Controls are read-only and come back as IDispatch pointers typed as object, so
/// callers must cast them or use late binding to reach their members.
/// </summary>
[ DispId( unchecked((int)(0x68030000)) )]object EditFrame { [MethodImpl(MethodImplOptions.InternalCall)][DispId( unchecked((int)(0x68030000)) )][TypeLibFunc( unchecked((short)(0x40)) )][return: MarshalAs(UnmanagedType.IDispatch)] get;}
[ DispId( unchecked((int)(0x68030002)) )]bool AutoCreateTool { [MethodImpl(MethodImplOptions.InternalCall)][DispId( unchecked((int)(0x68030002)) )] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId( unchecked((int)(0x68030002)) )][param: In] set;}
/// <summary>
/// Subject crosses the boundary as a COM interface pointer in both directions.
/// </summary>
[ DispId( unchecked((int)(0x68030001)) )]CogFitLineTool Subject { [MethodImpl(MethodImplOptions.InternalCall)][DispId( unchecked((int)(0x68030001)) )][return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId( unchecked((int)(0x68030001)) )][param: In, MarshalAs(UnmanagedType.Interface)] set;}
[MethodImpl(MethodImplOptions.InternalCall)][ DispId( unchecked((int)(0x60030017)) )]void Refresh();
[ DispId( unchecked((int)(0x68030018)) )]object Controls { [MethodImpl(MethodImplOptions.InternalCall)][DispId( unchecked((int)(0x68030018)) )][TypeLibFunc( unchecked((short)(0x40)) )][return: MarshalAs(UnmanagedType.IDispatch)] get;}
}
 [ComImport, SuppressUnmanagedCodeSecurity, TypeLibType((short) 0x10D0), Guid("16405FF4-90D5-4EE8-AA51-0CB6F630057C")]
  public interface _CogFitLineEdit{
[MethodImpl(MethodImplOptions.InternalCall)][ DispId( unchecked((int)(0x60030017)) )]void Refresh();
}
 /// <summary>
 /// Because of ComImport, constructing this class creates the COM object registered under its Guid,
 /// and ComSourceInterfaces names __CogFitLineEdit as the outgoing interface that carries Resize.
 /// </summary>
 [ComImport, ClassInterface((short) 0x0), SuppressUnmanagedCodeSecurity, ComSourceInterfaces("Cognex.VisionPro.Interop.__CogFitLineEdit\0\0"), TypeLibType((short) 0x20), Guid("BC3FB3A9-D86C-4718-B28F-5E2D48057263")]
  public class CogFitLineEditClass:_CogFitLineEdit, CogFitLineEdit, __CogFitLineEdit_Event
  {
/// <summary>
/// Virtual extern with InternalCall means there is no managed body; the runtime forwards the call
/// to the wrapped COM object.
/// </summary>
[ DispId( unchecked((int)(0x60030017)) )][MethodImpl(MethodImplOptions.InternalCall)] public  virtual extern void Refresh();
[ DispId( unchecked((int)(0x68030000)) )]public extern  object EditFrame { [MethodImpl(MethodImplOptions.InternalCall)][TypeLibFunc( unchecked((short)(0x40)) )][return: MarshalAs(UnmanagedType.IDispatch)] get; }
[ DispId( unchecked((int)(0x68030002)) )]public extern  bool AutoCreateTool { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }
[ DispId( unchecked((int)(0x68030001)) )]public extern  CogFitLineTool Subject { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Interface)] set; }
[ DispId( unchecked((int)(0x68030018)) )]public extern  object Controls { [MethodImpl(MethodImplOptions.InternalCall)][TypeLibFunc( unchecked((short)(0x40)) )][return: MarshalAs(UnmanagedType.IDispatch)] get; }
}
 /// <summary>
 /// Takes no arguments and returns nothing, matching the shape of the Resize callback.
 /// </summary>
 [ComVisible(false)]	public delegate void __CogFitLineEdit_ResizeEventHandler();
 /// <summary>
 /// Each SinkHelper is advised on the control's connection point and forwards Resize to its stored
 /// delegate, doing nothing if none is set. add_Resize advises a new sink on every call and records
 /// its cookie, so adding the same handler twice makes two sinks and two callbacks. remove_Resize
 /// unadvises only the first sink whose delegate equals the handler; count is read before RemoveAt,
 /// so count == 1 means the last sink went, and the connection point is released and reset. Dispose
 /// unadvises every remaining sink, then releases the connection point.
 /// </summary>
 [ComImport, InterfaceType((short) 0x2), TypeLibType((short) 0x1090), SuppressUnmanagedCodeSecurity, Guid("FFDCBBFE-9476-4B81-AFE9-B72B498C6225")]
  public interface __CogFitLineEdit{	[DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] void Resize();}	[ClassInterface((short)0x0), TypeLibType((short)0x10)]	public sealed class __CogFitLineEdit_SinkHelper : __CogFitLineEdit {		public __CogFitLineEdit_ResizeEventHandler m_ResizeDelegate;		public int m_dwCookie;		public void Resize() {			if (m_ResizeDelegate == null) return;			m_ResizeDelegate();			}		internal __CogFitLineEdit_SinkHelper() {			m_dwCookie = 0;			m_ResizeDelegate = null;		}	}	internal sealed partial class __CogFitLineEdit_EventProvider : __CogFitLineEdit_Event, IDisposable	{		private IConnectionPointContainer m_ConnectionPointContainer;		private System.Collections.ArrayList m_aEventSinkHelpers;		private IConnectionPoint m_ConnectionPoint;		private void Init() {			IConnectionPoint pCP;			System.Guid guid = new System.Guid(new byte[] {0xFE, 0xBB, 0xDC, 0xFF, 0x76, 0x94, 0x81, 0x4B, 0xAF, 0xE9, 0xB7, 0x2B, 0x49, 0x8C, 0x62, 0x25});			m_ConnectionPointContainer.FindConnectionPoint(ref guid, out pCP);			m_ConnectionPoint = pCP;			m_aEventSinkHelpers = new System.Collections.ArrayList();		}		public void add_Resize(__CogFitLineEdit_ResizeEventHandler handler) {			System.Threading.Monitor.Enter(this);			try			{				if (m_ConnectionPoint == null) Init();				__CogFitLineEdit_SinkHelper eventSinkHelper = new __CogFitLineEdit_SinkHelper();				int cookie;				m_ConnectionPoint.Advise(eventSinkHelper, out cookie);				eventSinkHelper.m_dwCookie = cookie;				eventSinkHelper.m_ResizeDelegate = handler;				m_aEventSinkHelpers.Add(eventSinkHelper);			}			finally			{				System.Threading.Monitor.Exit(this);			}		}		public void remove_Resize(__CogFitLineEdit_ResizeEventHandler handler) {			System.Threading.Monitor.Enter(this);			try			{				if (m_aEventSinkHelpers != null)				{					int count = m_aEventSinkHelpers.Count;					for (int index = 0; index < count; index ++)					{						__CogFitLineEdit_SinkHelper eventSinkHelper = (__CogFitLineEdit_SinkHelper)m_aEventSinkHelpers[index];						if (eventSinkHelper.m_ResizeDelegate != null && eventSinkHelper.m_ResizeDelegate.Equals(handler))						{							m_aEventSinkHelpers.RemoveAt(index);							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);							if (count == 1)							{								Marshal.ReleaseComObject(m_ConnectionPoint);								m_ConnectionPoint = null;								m_aEventSinkHelpers = null;							}							break;						}					}				}			}			finally			{				System.Threading.Monitor.Exit(this);			}		}		public __CogFitLineEdit_EventProvider(Object container) {			m_ConnectionPointContainer = (IConnectionPointContainer)container;		}		public void Dispose() {			lock (this) { if (m_ConnectionPoint != null) { foreach (__CogFitLineEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }			GC.SuppressFinalize(this);		}	}} // namespace
