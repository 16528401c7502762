/*
 * Bridges a COM edit control's Resize event into .NET delegates, and declares the control's COM
 * class and interfaces. Each handler added through the event provider gets its own sink object,
 * which is registered with the control's connection point by Advise. The returned cookie is kept
 * so that Unadvise can later detach that sink. The connection point is looked up on the first add
 * and released when the last sink is removed or on Dispose, with all provider calls serialized by
 * locking on the provider.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// Sink object handed to the connection point; the control raises Resize on it through the
	/// dispatch interface it implements.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
	public sealed class __CogAcqFifoEdit_SinkHelper : __CogAcqFifoEdit
	{
		public __CogAcqFifoEdit_ResizeEventHandler m_ResizeDelegate;

		/// <summary>
		/// Cookie returned by Advise, needed to Unadvise this sink; it stays 0 until the sink is
		/// registered.
		/// </summary>
		public int m_dwCookie;

		public void Resize()
		{
			// A sink whose delegate is not yet set ignores the callback.
			if (m_ResizeDelegate != null)
			{
				m_ResizeDelegate();
				return;
			}
		}

		internal __CogAcqFifoEdit_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_ResizeDelegate = null;
		}
	}

	internal sealed class __CogAcqFifoEdit_EventProvider : __CogAcqFifoEdit_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;

		private System.Collections.ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Finds the connection point for the outgoing interface named by the GUID built below and
		/// starts an empty sink list; it runs only while no connection point is held.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			Guid guid = new Guid(new byte[]
			{
				17,
				247,
				206,
				244,
				178,
				59,
				149,
				75,
				128,
				210,
				252,
				159,
				54,
				62,
				18,
				252
			});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
			this.m_ConnectionPoint = (IConnectionPoint)connectionPoint;
			this.m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public void add_Resize(__CogAcqFifoEdit_ResizeEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				__CogAcqFifoEdit_SinkHelper sinkHelper = new __CogAcqFifoEdit_SinkHelper();
				int dwCookie = 0;
				// Advise runs before the delegate is assigned, so a callback arriving in between
				// finds null and does nothing.
				this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				sinkHelper.m_ResizeDelegate = handler;
				// The sink is kept in the list so that remove_Resize and Dispose can reach its
				// cookie.
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_Resize(__CogAcqFifoEdit_ResizeEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < count)
					{
						do
						{
							__CogAcqFifoEdit_SinkHelper sinkHelper = (__CogAcqFifoEdit_SinkHelper)this.m_aEventSinkHelpers[index];
							// Matches by delegate equality and removes only the first match, so a
							// handler added twice needs two removals.
							if (sinkHelper.m_ResizeDelegate != null && sinkHelper.m_ResizeDelegate.Equals(handler))
							{
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// count is the size before removal, so a value of 1 means the list
								// is now empty; the connection point is released and cleared so
								// that the next add runs Init again.
								if (count <= 1)
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
									break;
								}
								break;
							}
							else
							{
								index++;
							}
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

		public __CogAcqFifoEdit_EventProvider(object container)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}

		public void Dispose()
		{
			// Unadvises every remaining sink before releasing the connection point; a provider
			// that never had a handler added skips this step.
			lock (this) { if (m_ConnectionPoint != null) { foreach (__CogAcqFifoEdit_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// COM class wrapper whose members are dispatched to the control by their DispId.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FControl), ClassInterface(ClassInterfaceType.None), SuppressUnmanagedCodeSecurity, Guid("694A8FC5-8D6C-4774-BCAA-ED75F38DF1C4"), ComSourceInterfaces("Cognex.VisionPro.Interop.__CogAcqFifoEdit\0\0")]
	public class CogAcqFifoEditClass : _CogAcqFifoEdit, CogAcqFifoEdit, __CogAcqFifoEdit_Event
	{
		[DispId(0x68030000)]
		public virtual extern bool AutoCreateTool { get; set; }
		[DispId(0x68030001)]
		public virtual extern CogAcqFifoTool Subject { get; set; }
		[DispId(0x68030002)]
		public virtual extern object EditFrame { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000D)]
		public virtual extern void Refresh();
	}

	[ComImport, Guid("FC2F2175-09FC-46BD-BE17-8B15C64C6628"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), SuppressUnmanagedCodeSecurity]
	public interface _CogAcqFifoEdit
	{
		[DispId(0x68030000)]
		bool AutoCreateTool { get; set; }
		[DispId(0x68030001)]
		CogAcqFifoTool Subject { get; set; }
		[DispId(0x68030002)]
		object EditFrame { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000D)]
		void Refresh();
	}

	/// <summary>
	/// Outgoing event interface that the sinks implement; the control calls Resize as DispId 1.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("F4CEF711-3BB2-4B95-80D2-FC9F363E12FC"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), SuppressUnmanagedCodeSecurity]
	public interface __CogAcqFifoEdit
	{
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
		void Resize();
	}

	/// <summary>
	/// Signature of the Resize handlers that the provider wraps in sinks.
	/// </summary>
	[ComVisible(false)]
	public delegate void __CogAcqFifoEdit_ResizeEventHandler();
}
