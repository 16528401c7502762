/*
 * Hosts the ActiveX edit control for a CogCalibNPointToNPointTool inside Windows Forms and exposes
 * its edit frame, its AutoCreateTool flag and its subject as managed properties. AttachInterfaces
 * stores the ActiveX object in ocx, sets CreatedByDotNet on its edit frame and attaches a frame
 * sink. CreateSink connects an event multicaster to the control's event interface, and DetachSink
 * releases the frame sink and the connection. Every member that touches the control throws
 * InvalidActiveXStateException while ocx is null. The managed tool is cached in mTool, filled
 * lazily from the control's Subject, and each replacement raises SubjectChanging before the change
 * and SubjectChanged after it.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.CalibFix
{
    [ToolboxBitmap(typeof(CogCalibNPointToNPointEdit))]
    [ToolboxItem(true)]    
    [DefaultEvent("Resize")]
    [DesignTimeVisible(true)]
    [Obsolete("This class is obsolete.  Please use CogCalibNPointToNPointEditV2 instead.")]
    [AxHost.ClsidAttribute("{a65308c8-f77a-449f-ad13-3d1469f789b4}")]	
	public class CogCalibNPointToNPointEdit : AxHost 
	{
		#region Public Constructors

		/// <summary>
		/// The GUID string passed to AxHost names the COM class to create and matches the
		/// ClsidAttribute on the class.
		/// </summary>
		public CogCalibNPointToNPointEdit() : base("a65308c8-f77a-449f-ad13-3d1469f789b4")
		{
		}

		#endregion Public Constructors 

		#region Public Properties 

		/// <summary>
		/// The frame is returned untyped as object; the getter only forwards to the attached
		/// ActiveX control.
		/// </summary>
		[DispId(1745027084)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual object EditFrame
		{
			get
			{
				if (ocx == null)
				{
                    throw new AxHost.InvalidActiveXStateException("EditFrame", AxHost.ActiveXInvokeKind.PropertyGet);
				}

                return ocx.EditFrame;
			}
		}

		/// <summary>
		/// DefaultValue(true) only informs the designer; the stored value lives in the ActiveX
		/// control, and both accessors throw until ocx is set.
		/// </summary>
		[DispId(1745027083)]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool AutoCreateTool
		{
			get
			{
				if (ocx == null)
				{
                    throw new AxHost.InvalidActiveXStateException("AutoCreateTool", AxHost.ActiveXInvokeKind.PropertyGet);
				}

                return ocx.AutoCreateTool;
			}
			set
			{
				if (ocx == null)
				{
                    throw new AxHost.InvalidActiveXStateException("AutoCreateTool", AxHost.ActiveXInvokeKind.PropertySet);
				}

                ocx.AutoCreateTool = value;
			}
        }

        [DispId(1745027082)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Cognex.VisionPro.CalibFix.CogCalibNPointToNPointTool Subject
        {
            // When nothing is cached, the getter wraps the control's current Subject, so a tool
            // the control created on its own becomes visible here; if both are null it returns
            // null.
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Subject", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                if (mTool == null && ocx.Subject != null)
                    mTool = (CogCalibNPointToNPointTool)CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
                return mTool;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Subject", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The cache is filled before the comparison so that the check below runs against
                // the tool the control actually holds, not against an unfilled null.
                if (mTool == null && ocx.Subject != null)
                    mTool = (CogCalibNPointToNPointTool)CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
                // Comparison is by reference, so assigning the instance already held does nothing
                // and raises no events.
                if (!(ReferenceEquals(mTool, value)))
                {
                    // The args carry CodeChanged, the old tool and the new one; SubjectChanging
                    // handlers run while mTool still holds the old tool, then the cache and the
                    // control are updated and SubjectChanged receives the same args object.
                    CogEditControlBase.CogSubjectChangeEventArgs e = new CogEditControlBase.CogSubjectChangeEventArgs(CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.CodeChanged, mTool, value);
                    OnSubjectChanging(e);
                    mTool = value;
                    ocx.Subject = (Interop.CogCalibNPointToNPointTool)CogInteropMarshal.GetInteropInterfaceForObject(mTool);
                    OnSubjectChanged(e);
                }
            }
        }
        #endregion Public Properties 

        #region Public Events 

        /// <summary>
        /// Synchronized accessors lock on the instance, so handlers added or removed from several
        /// threads are not lost; the raising methods read the field without that lock.
        /// </summary>
        public event EventHandler SubjectChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mSubjectChanging += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mSubjectChanging -= value;
            }
        }
        public event EventHandler SubjectChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mSubjectChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mSubjectChanged -= value;
            }
        }

        protected virtual void OnSubjectChanging(EventArgs e)
        {
            if (mSubjectChanging != null)
            {
                mSubjectChanging(this, e);
            }
        }

        protected virtual void OnSubjectChanged(EventArgs e)
        {
            if (mSubjectChanged != null)
            {
                mSubjectChanged(this, e);
            }
        }

        /// <summary>
        /// The new subject is read from ocx.Subject rather than passed in; reset true yields
        /// ValueChanged and false yields OperatorChanged, and mTool is set from e.NewSubject
        /// between the two events.
        /// </summary>
        protected virtual void OnSubjectChangedByOcx(bool reset)
        {
            CogEditControlBase.CogSubjectChangeEventArgs e = new CogEditControlBase.CogSubjectChangeEventArgs(reset?CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.ValueChanged:
                CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.OperatorChanged, mTool, CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject));
            OnSubjectChanging(e);
            mTool = (Cognex.VisionPro.CalibFix.CogCalibNPointToNPointTool)e.NewSubject;
            OnSubjectChanged(e);
        }
        #endregion Public Events 

		#region Public Methods 

        /// <summary>
        /// Returns the ActiveX control's own Controls collection, not the Windows Forms Controls
        /// collection of this host.
        /// </summary>
        [DispId(1745027093)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object CogControls
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CtlControls", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Controls;
            }
        }

		/// <summary>
		/// Handlers go into mResize, a list separate from the base Control.Resize, and run only
		/// when RaiseOnResizeEvent is called.
		/// </summary>
		public event EventHandler Resize
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mResize += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mResize -= value;
			}
		}
        /// <summary>
        /// Calls the ActiveX control's Refresh in place of the base Control.Refresh and throws
        /// while the control is not attached.
        /// </summary>
        public override void Refresh()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CtlRefresh", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Refresh();
        }

		#endregion Public Methods

		#region Internal Methods 

		/// <summary>
		/// Connects eventMulticaster to the connection point for the __CogCalibNPointEdit interface
		/// on ocx, so it relies on AttachInterfaces having set ocx; any exception is swallowed,
		/// leaving cookie unset and no control events delivered.
		/// </summary>
		protected override void CreateSink()
		{
			try
			{
				eventMulticaster = new CogCalibNPointEditEventMulticaster(this);
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(Interop.__CogCalibNPointEdit));
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// The cookie is disconnected even if mEditFrameSink is null.
		/// </summary>
		protected override void DetachSink()
		{
			try
			{
				if (mEditFrameSink != null)
					mEditFrameSink.Dispose();
				// Clearing the field keeps a repeated detach from disposing the same sink twice.
				mEditFrameSink = null;
				cookie.Disconnect();
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Any exception is swallowed: a failed cast leaves ocx null, so later member calls throw
		/// InvalidActiveXStateException, while a failure after the cast leaves ocx set and
		/// mEditFrameSink null.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				ocx = (Interop.CogCalibNPointEdit)GetOcx();
				if (ocx != null)
				{
                        // CreatedByDotNet is set by late binding through reflection because
                        // EditFrame is typed only as object.
                        Type t = ocx.EditFrame.GetType();
                        t.InvokeMember(
                            "CreatedByDotNet",
                            System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public, 
                            null,
                            ocx.EditFrame,
                            new object[] { true });
                        // The sink is built only after the flag is set and is disposed again in
                        // DetachSink.
                        mEditFrameSink = new Cognex.VisionPro.Implementation.Internal.CogToolEditFrameSink(ocx.EditFrame, this);
				}
			}
			catch (Exception)
			{
			}
        }
        #endregion Internal Methods

        /// <summary>
        /// Passes on the sender it receives unchanged, so handlers may see a sender other than this
        /// control.
        /// </summary>
        internal void RaiseOnResizeEvent(object sender, EventArgs e)
        {
            if (mResize!=null)
            {
                mResize(sender, e);
            }
        }

        #region Private Members

        /// <summary>
        /// Managed wrapper of the control's subject, null until Subject is first read or assigned.
        /// </summary>
        private CogCalibNPointToNPointTool mTool; 
        Implementation.Internal.CogToolEditFrameSink mEditFrameSink;
		/// <summary>
		/// Null until AttachInterfaces succeeds; each public member checks it before use.
		/// </summary>
		Interop.CogCalibNPointEdit ocx = null;

		CogCalibNPointEditEventMulticaster eventMulticaster;
		AxHost.ConnectionPointCookie cookie;

		private EventHandler mSubjectChanging;
		private EventHandler mSubjectChanged;
		private EventHandler mResize;
        #endregion  
	};
}
