/*
 * Wraps the ActiveX edit control for a CogFixtureNPointToNPointTool as a Windows Forms control,
 * exposing its edit frame, AutoCreateTool flag and subject through managed properties.
 * AttachInterfaces stores the ActiveX object in ocx, sets CreatedByDotNet on the edit frame and
 * attaches a frame sink. CreateSink connects an event multicaster to the control's event
 * interface, and DetachSink disposes the sink and disconnects. Any access to the control before
 * ocx is set throws InvalidActiveXStateException. The tool is cached in mTool, wrapped on demand
 * from the control's Subject, and every replacement is surrounded by SubjectChanging and
 * SubjectChanged.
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
    [Obsolete("This class is obsolete.  Please use CogFixtureNPointToNPointEditV2 instead.")]
    [ToolboxBitmap(typeof(CogFixtureNPointToNPointEdit))]
    [ToolboxItem(true)]    
    [DefaultEvent("Resize")]
    [DesignTimeVisible(true)]
    [AxHost.ClsidAttribute("{5c111234-4340-4224-93fc-5dfe9db168e2}")]	
	public class CogFixtureNPointToNPointEdit : AxHost 
	{
		#region Public Constructors

		/// <summary>
		/// The GUID handed to AxHost picks the COM class to create and agrees with ClsidAttribute.
		/// </summary>
		public CogFixtureNPointToNPointEdit() : base("5c111234-4340-4224-93fc-5dfe9db168e2")
		{
		}

		#endregion Public Constructors 

		#region Public Properties 

		/// <summary>
		/// Forwards to the attached control and returns the frame as object, with no typed access.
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
		/// The designer default of true is metadata only; the live value is read from and written
		/// to the ActiveX control.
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
        public virtual Cognex.VisionPro.CalibFix.CogFixtureNPointToNPointTool Subject
        {
            // An empty cache is filled from the control's Subject, so a tool the control made by
            // itself is returned; null only when neither side holds a tool.
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Subject", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                if (mTool == null && ocx.Subject != null)
                    mTool = (CogFixtureNPointToNPointTool)CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
                return mTool;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Subject", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The cache is filled before comparing so the check below sees the control's
                // current tool, not an unfilled null.
                if (mTool == null && ocx.Subject != null)
                    mTool = (CogFixtureNPointToNPointTool)CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
                // Reference comparison: re-assigning the held instance changes nothing and raises
                // no events.
                if (!(ReferenceEquals(mTool, value)))
                {
                    // SubjectChanging runs with the old tool still cached, the cache and the
                    // control are then switched to the new tool, and SubjectChanged follows with
                    // the same CodeChanged args.
                    CogEditControlBase.CogSubjectChangeEventArgs e = new CogEditControlBase.CogSubjectChangeEventArgs(CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.CodeChanged, mTool, value);
                    OnSubjectChanging(e);
                    mTool = value;
                    ocx.Subject = (Interop.CogFixtureNPointToNPointTool)CogInteropMarshal.GetInteropInterfaceForObject(mTool);
                    OnSubjectChanged(e);
                }
            }
        }
        #endregion Public Properties 

        #region Public Events 

        /// <summary>
        /// Handler changes lock on the instance via Synchronized; raising reads the delegate field
        /// without locking.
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
        /// The new subject comes from ocx.Subject rather than a parameter; reset picks
        /// ValueChanged, otherwise OperatorChanged, and mTool is set from e.NewSubject between the
        /// two events.
        /// </summary>
        protected virtual void OnSubjectChangedByOcx(bool reset)
        {
            CogEditControlBase.CogSubjectChangeEventArgs e = new CogEditControlBase.CogSubjectChangeEventArgs(reset?CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.ValueChanged:
                CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.OperatorChanged, mTool, CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject));
            OnSubjectChanging(e);
            mTool = (Cognex.VisionPro.CalibFix.CogFixtureNPointToNPointTool)e.NewSubject;
            OnSubjectChanged(e);
        }
        #endregion Public Events 

		#region Public Methods 

        /// <summary>
        /// Exposes the ActiveX control's own Controls collection, distinct from the Windows Forms
        /// Controls of this host.
        /// </summary>
        [DispId(1745027095)]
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
		/// A separate handler list from the base Control.Resize, raised only through
		/// RaiseOnResizeEvent.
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
        /// Refreshes the ActiveX control instead of calling the base Control.Refresh.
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
		/// Opens the connection point for __CogFixtureNPointEdit on ocx, which AttachInterfaces
		/// must already have set; errors are swallowed and leave cookie null.
		/// </summary>
		protected override void CreateSink()
		{
			try
			{
				eventMulticaster = new CogFixtureNPointEditEventMulticaster(this);
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(Interop.__CogFixtureNPointEdit));
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Disposes the frame sink when one exists and then disconnects the cookie; every exception
		/// is swallowed.
		/// </summary>
		protected override void DetachSink()
		{
			try
			{
				if (mEditFrameSink != null)
					mEditFrameSink.Dispose();
				// Clearing the field means a second detach does not dispose the sink again.
				mEditFrameSink = null;
				cookie.Disconnect();
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Swallowed exceptions mean a failed cast keeps ocx null and members keep throwing, while
		/// a later failure leaves ocx set without a frame sink.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				ocx = (Interop.CogFixtureNPointEdit)GetOcx();
				if (ocx != null)
				{
                        // Reflection sets CreatedByDotNet late-bound because EditFrame is only
                        // typed as object.
                        Type t = ocx.EditFrame.GetType();
                        t.InvokeMember(
                            "CreatedByDotNet",
                            System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public, 
                            null,
                            ocx.EditFrame,
                            new object[] { true });
                        // Created after the flag is set and disposed again in DetachSink.
                        mEditFrameSink = new Cognex.VisionPro.Implementation.Internal.CogToolEditFrameSink(ocx.EditFrame, this);
				}
			}
			catch (Exception)
			{
			}
		}

		#endregion Internal Methods 

        /// <summary>
        /// Invokes Resize handlers with the caller's sender and args.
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
        /// Managed tool cache, null until Subject is first read or set.
        /// </summary>
        private CogFixtureNPointToNPointTool mTool; 
        Implementation.Internal.CogToolEditFrameSink mEditFrameSink;
		/// <summary>
		/// Null until AttachInterfaces gets the control; every public member checks it.
		/// </summary>
		Interop.CogFixtureNPointEdit ocx = null;

		CogFixtureNPointEditEventMulticaster eventMulticaster;
		AxHost.ConnectionPointCookie cookie;

		private EventHandler mSubjectChanging;
		private EventHandler mSubjectChanged;
		private EventHandler mResize;
        #endregion 
    }
}
