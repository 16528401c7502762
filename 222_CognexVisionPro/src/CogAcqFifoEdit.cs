/*
 * Hosts an ActiveX acquisition-FIFO edit control in Windows Forms and forwards each property and
 * Refresh to the COM interface held in ocx, which AttachInterfaces fetches. The Subject tool is
 * cached in mTool and kept in step with the control's own Subject. SubjectChanging and
 * SubjectChanged are raised around each change, whether it comes from the setter or from the
 * control. CreateSink connects an event multicaster to the control's event interface, and
 * DetachSink and Dispose release the edit-frame sink and that connection. Resize is re-exposed
 * through its own handler field so that RaiseOnResizeEvent can fire it.
 */
namespace Cognex.VisionPro
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Cognex.VisionPro.Implementation;
	using Cognex.VisionPro.Implementation.Internal;
	using Cognex.VisionPro.Interop;
	
	[DesignTimeVisible(true)]
	[ToolboxItem(true)]
	[AxHost.Clsid("{694a8fc5-8d6c-4774-bcaa-ed75f38df1c4}")]
	[DefaultEvent("Resize")]
	[Obsolete("This class is obsolete.  Please use CogAcqFifoEditV2 instead.")]
	[ToolboxBitmap(typeof(CogAcqFifoEdit), "Bitmaps.CogAcqFifoEdit.bmp")]
	public class CogAcqFifoEdit : AxHost
	{
		/// <summary>
		/// Cached managed view of the control's Subject. It stays null until the Subject getter or
		/// setter first runs, or until OnSubjectChangedByOcx reports a subject from the control.
		/// </summary>
		private CogAcqFifoTool mTool = null;
		private CogToolEditFrameSink mEditFrameSink = null;
		/// <summary>
		/// COM interface of the hosted control. It stays null until AttachInterfaces succeeds, and
		/// the members below that use it throw InvalidActiveXStateException while it is null.
		/// </summary>
		private Interop._CogAcqFifoEdit ocx;
		private CogAcqFifoEditEventMulticaster eventMulticaster;
		/// <summary>
		/// Connection from the control's event interface to eventMulticaster. Disconnecting it
		/// stops control events from reaching the multicaster.
		/// </summary>
		private AxHost.ConnectionPointCookie cookie;

		private EventHandler subjectChangingHandler;
		private EventHandler subjectChangedHandler;
		private EventHandler resizeHandler;
		
		public CogAcqFifoEdit() : base("694a8fc5-8d6c-4774-bcaa-ed75f38df1c4")
		{
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[DispId(1745027073)]
		public virtual CogAcqFifoTool Subject
		{
			get
			{
				if (ocx == null) throw new AxHost.InvalidActiveXStateException("Subject",AxHost.ActiveXInvokeKind.PropertyGet);
				
				// Wraps the control's current subject on first access, so the getter returns a
				// tool already set in the control (for example one made under AutoCreateTool)
				// without a prior set.
				if (mTool == null && ocx.Subject != null)
				{
					mTool = (CogAcqFifoTool) CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
				}
				return mTool;
			}
			set
			{
				if (ocx == null) throw new AxHost.InvalidActiveXStateException("Subject",AxHost.ActiveXInvokeKind.PropertySet);
				
				// Syncs the cache first, so the comparison below and the old subject in the event
				// args match the tool the control really holds.
				if (mTool == null && ocx.Subject != null)
				{
					mTool = (CogAcqFifoTool) CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
				}
				// Assigning the instance already held does nothing and raises no events.
				if (! Object.ReferenceEquals(mTool, value))
				{
					// The External trigger marks the change as started by the caller rather than
					// by the control.
					CogEditControlBase.CogSubjectChangeEventArgs ca = new CogEditControlBase.CogSubjectChangeEventArgs(CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.External, mTool, value);
					OnSubjectChanging(ca);
					mTool = value;
					// The control is updated between the two events, so SubjectChanging handlers
					// still see the old tool in place.
					ocx.Subject = (Interop.CogAcqFifoTool) CogInteropMarshal.GetInteropInterfaceForObject(mTool);
					OnSubjectChanged(ca);
				}
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[DispId(1745027074)]
		public virtual object EditFrame
		{
			get
			{
				if (ocx == null) throw new AxHost.InvalidActiveXStateException("EditFrame",AxHost.ActiveXInvokeKind.PropertyGet);
				
				return (object) ocx.EditFrame;
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(true)]
		[DispId(1745027072)]
		public virtual bool AutoCreateTool
		{
			get
			{
				if (ocx == null) throw new AxHost.InvalidActiveXStateException("AutoCreateTool",AxHost.ActiveXInvokeKind.PropertyGet);
				
				return (bool) ocx.AutoCreateTool;
			}
			set
			{
				if (ocx == null) throw new AxHost.InvalidActiveXStateException("AutoCreateTool",AxHost.ActiveXInvokeKind.PropertySet);
				
				ocx.AutoCreateTool = value;
			}
		}
		
		public event EventHandler SubjectChanging
		{
			// Synchronized locks on this instance while the handler list is changed.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				subjectChangingHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				subjectChangingHandler -= value;
			}
		}
		
		public event EventHandler SubjectChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				subjectChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				subjectChangedHandler -= value;
			}
		}
		
		/// <summary>
		/// Hides the base Resize event. Handlers added here go only to resizeHandler and run
		/// through RaiseOnResizeEvent.
		/// </summary>
		public new event EventHandler Resize
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				resizeHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				resizeHandler -= value;
			}
		}
		
		protected virtual void OnSubjectChanging(EventArgs e)
		{
			if (subjectChangingHandler != null)
			{
				subjectChangingHandler(this, e);
			}
		}
		
		protected virtual void OnSubjectChanged(EventArgs e)
		{
			if (subjectChangedHandler != null)
			{
				subjectChangedHandler(this, e);
			}
		}
		
		protected virtual void OnSubjectChangedByOcx(bool reset)
		{
			// Called when the control replaces its own subject. A true reset selects the Reset
			// trigger, and false selects InternalSubjectMember.
			CogEditControlBase.CogSubjectChangeEventArgs ca = new CogEditControlBase.CogSubjectChangeEventArgs(reset ? CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.Reset : CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.InternalSubjectMember,
				mTool, CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject));
			OnSubjectChanging(ca);
			// The cache is updated only after the SubjectChanging handlers run, taking the new
			// subject from the event args.
			mTool = (CogAcqFifoTool) ca.NewSubject;
			OnSubjectChanged(ca);
		}

		public override void Refresh()
		{
			// The exception reports the method under the name CtlRefresh.
			if (ocx == null) throw new AxHost.InvalidActiveXStateException("CtlRefresh",AxHost.ActiveXInvokeKind.MethodInvoke);
			
			ocx.Refresh();
		}

		protected override void CreateSink() 
		{
			try 
			{
				eventMulticaster = new CogAcqFifoEditEventMulticaster(this);
				// Routes events from the control's event interface to the multicaster. If this
				// throws, the exception is swallowed and cookie stays null.
				cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(Interop.__CogAcqFifoEdit));
			}
			catch (Exception)
			{
				// Swallow exceptions here since constructor can't handle them properly.
			}
		}

		protected override void DetachSink() 
		{
			try 
			{
				// A sink that was never created is skipped, so the cookie is still
				// disconnected below.
				if (mEditFrameSink != null)
					mEditFrameSink.Dispose();
				mEditFrameSink = null;
				cookie.Disconnect();
			}
			catch (Exception)
			{
				//swallow exceptions here since we are turning things down
			}
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				// A sink that was never created is skipped, so the cookie is still
				// disconnected below.
				if (mEditFrameSink != null)
					mEditFrameSink.Dispose();
				mEditFrameSink = null;
				cookie.Disconnect();
			}
			catch (Exception)
			{	//swallow exceptions here since we are turning things down
			}
			
			// Runs even if releasing the sink or the connection throws, because the catch above
			// swallows the exception.
			base.Dispose(disposing);
		}

		protected override void AttachInterfaces()
		{
			try
			{
				// If the cast throws, the catch leaves ocx null, so the members above throw
				// InvalidActiveXStateException.
				ocx = (Interop._CogAcqFifoEdit) GetOcx();
				
				if (ocx != null)
				{
					//Tell the editframe that we are being used with the .NET Wrapper: 
					//the true in this expression enables CreatedByDotNet to be set to true on the editframe
					ocx.EditFrame.GetType().InvokeMember("CreatedByDotNet", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.SetProperty, null, ocx.EditFrame, new object[]{true});
					// Binds the control's edit frame to this wrapper. DetachSink and Dispose
					// dispose this sink.
					mEditFrameSink = new CogToolEditFrameSink(ocx.EditFrame, this);
				}
			}
			catch (Exception)
			{
				//swallow exceptions here since the base class won't
			}
		}
		
		// Dotnet seems to intercept the send from the event control and use reflection to call it.
		// So we work around this by creating this function to call it.
		internal void RaiseOnResizeEvent(object sender, EventArgs e)
		{
			// Passes on the sender it is given rather than this. Nothing fires when no handler is
			// attached.
			if (resizeHandler != null)
			{
				resizeHandler(sender, e);
			}
		}
	}
}
