/*
 * Forwards three COM file-command events from an editor object to .NET delegates, each of which
 * can mark the command as handled. The event provider looks up the editor's connection point on
 * the first subscription. Each add_ call advises a new sink helper holding one delegate and its
 * Advise cookie. The editor calls FileOpen, FileSave or FileSaveAs on every advised helper, and
 * each one invokes its delegate if set. Each remove_ call unadvises the first helper with an equal
 * delegate and drops the connection point when the list empties. Dispose unadvises all that
 * remain, and every one of these calls locks on the provider.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Microsoft.Win32;
using System.Collections;
using System.Reflection;
using System.Threading;

namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// One instance per subscription, registered with the editor through Advise. The provider sets
	/// only one of its delegates, so the other two commands pass through it untouched.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class __CogSynthModelEditor_SinkHelper : __CogSynthModelEditor  
	{
		/// <summary>
		/// Cookie from Advise. Without it, Unadvise cannot detach this sink later.
		/// </summary>
		public int m_dwCookie = 0;
		public __CogSynthModelEditor_FileOpenEventHandler m_FileOpenDelegate;
		public __CogSynthModelEditor_FileSaveEventHandler m_FileSaveDelegate;
		public __CogSynthModelEditor_FileSaveAsEventHandler m_FileSaveAsDelegate;

		#region __CogSynthModelEditor Members

		/// <summary>
		/// The handled flag is passed by reference. A handler can set it and the new value returns
		/// to the editor, while a helper without a FileOpen delegate leaves it as received. Since
		/// the editor calls each advised helper, a later handler sees the value an earlier one
		/// left.
		/// </summary>
		public void FileOpen(ref bool handled)
		{
			if (m_FileOpenDelegate != null)
			{
				m_FileOpenDelegate(ref handled);
			}
		}

		public void FileSave(ref bool handled)
		{
			if (m_FileSaveDelegate != null)
			{
				m_FileSaveDelegate(ref handled);
			}
		}

		public void FileSaveAs(ref bool handled)
		{
			if (m_FileSaveAsDelegate != null)
			{
				m_FileSaveAsDelegate(ref handled);
			}
		}

		#endregion

		internal __CogSynthModelEditor_SinkHelper()
		{
			m_dwCookie = 0;
			m_FileOpenDelegate = null;
			m_FileSaveDelegate = null;
			m_FileSaveAsDelegate = null;
		}
	}

	internal sealed partial class __CogSynthModelEditor_EventProvider : __CogSynthModelEditor_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Finds the connection point for the fixed interface ID and starts an empty helper list.
		/// It runs only while no connection point is held.
		/// </summary>
		private void Init()
		{
			IConnectionPoint tmpConnectionPoint = null;
			Guid tmpIID = new Guid(0x30788202, 0x6295, 0x48f2, 0x94, 0xd6, 0x73, 0x9f, 0x32, 0xd1, 0xb8, 0xd6);
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
			m_ConnectionPoint = (IConnectionPoint) tmpConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Creates and advises a separate sink on every call. The delegate and cookie are stored
		/// only after Advise returns, and the helper is listed only if Advise did not throw.
		/// </summary>
		public void add_FileOpen(__CogSynthModelEditor_FileOpenEventHandler eventDelegate)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null) Init();
				__CogSynthModelEditor_SinkHelper tmpEventSinkHelper = new __CogSynthModelEditor_SinkHelper();
				int tmpdwCookie = 0;
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out tmpdwCookie);
				tmpEventSinkHelper.m_dwCookie = tmpdwCookie;
				tmpEventSinkHelper.m_FileOpenDelegate = eventDelegate;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			}
			finally
			{
				// release object
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Matches only helpers created for FileOpen, comparing delegates by equality. An unknown
		/// delegate or an empty provider leaves everything unchanged.
		/// </summary>
		public void remove_FileOpen(__CogSynthModelEditor_FileOpenEventHandler eventDelegate)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int i, cnt;
					for (i=0, cnt=m_aEventSinkHelpers.Count; i<cnt;i++)
					{
						__CogSynthModelEditor_SinkHelper tmpEventSinkHelper = (__CogSynthModelEditor_SinkHelper) m_aEventSinkHelpers[i];
						if ((tmpEventSinkHelper.m_FileOpenDelegate != null) && (tmpEventSinkHelper.m_FileOpenDelegate.Equals(eventDelegate)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
							// The variable cnt is the count before RemoveAt. With two helpers it
							// is 2, so the connection point stays; with one helper it is 1, so the
							// connection point is released and both fields become null, and the
							// next add_ reconnects through Init.
							if (cnt <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							// The loop must stop after the first match because the indices have
							// shifted and cnt is stale.
							break;
						}
					}
				}
			}
			finally
			{
				// release object
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same pattern as add_FileOpen, storing the FileSave delegate.
		/// </summary>
		public void add_FileSave(__CogSynthModelEditor_FileSaveEventHandler eventDelegate)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null) Init();
				__CogSynthModelEditor_SinkHelper tmpEventSinkHelper = new __CogSynthModelEditor_SinkHelper();
				int tmpdwCookie = 0;
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out tmpdwCookie);
				tmpEventSinkHelper.m_dwCookie = tmpdwCookie;
				tmpEventSinkHelper.m_FileSaveDelegate = eventDelegate;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			}
			finally
			{
				// release object
				Monitor.Exit(this);
			}
		}

		public void remove_FileSave(__CogSynthModelEditor_FileSaveEventHandler eventDelegate)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int i, cnt;
					for (i=0, cnt=m_aEventSinkHelpers.Count; i<cnt;i++)
					{
						__CogSynthModelEditor_SinkHelper tmpEventSinkHelper = (__CogSynthModelEditor_SinkHelper) m_aEventSinkHelpers[i];
						if ((tmpEventSinkHelper.m_FileSaveDelegate != null) && (tmpEventSinkHelper.m_FileSaveDelegate.Equals(eventDelegate)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
							if (cnt <= 1)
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
				// release object
				Monitor.Exit(this);
			}
		}

		public void add_FileSaveAs(__CogSynthModelEditor_FileSaveAsEventHandler eventDelegate)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null) Init();
				__CogSynthModelEditor_SinkHelper tmpEventSinkHelper = new __CogSynthModelEditor_SinkHelper();
				int tmpdwCookie = 0;
				m_ConnectionPoint.Advise(tmpEventSinkHelper, out tmpdwCookie);
				tmpEventSinkHelper.m_dwCookie = tmpdwCookie;
				tmpEventSinkHelper.m_FileSaveAsDelegate = eventDelegate;
				m_aEventSinkHelpers.Add(tmpEventSinkHelper);
			}
			finally
			{
				// release object
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same first-match removal as remove_FileOpen, matching on the FileSaveAs slot.
		/// </summary>
		public void remove_FileSaveAs(__CogSynthModelEditor_FileSaveAsEventHandler eventDelegate)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int i, cnt;
					for (i=0, cnt=m_aEventSinkHelpers.Count; i<cnt;i++)
					{
						__CogSynthModelEditor_SinkHelper tmpEventSinkHelper = (__CogSynthModelEditor_SinkHelper) m_aEventSinkHelpers[i];
						if ((tmpEventSinkHelper.m_FileSaveAsDelegate != null) && (tmpEventSinkHelper.m_FileSaveAsDelegate.Equals(eventDelegate)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmpEventSinkHelper.m_dwCookie);
							if (cnt <= 1)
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
				// release object
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Only casts the editor to IConnectionPointContainer; the cast throws if the editor does
		/// not implement it. No connection exists until the first add_.
		/// </summary>
		public __CogSynthModelEditor_EventProvider(object container)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer) container;
		}

		/// <summary>
		/// Unadvises the sinks and releases the connection point, then suppresses finalization.
		/// </summary>
		public void Dispose()
		{
			// Takes the same monitor as add_ and remove_. When nothing is connected it does no
			// work, so calling it again is harmless.
			lock (this) { if (m_ConnectionPoint != null) { foreach (__CogSynthModelEditor_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie); System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; } }
			GC.SuppressFinalize(this);
		}

	}
}
