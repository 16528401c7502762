namespace Cognex.VisionPro.ImageProcessing
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Drawing;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Exceptions;
    using static Cognex.VisionPro.CogEditControlBase;

    /// <summary>
    /// This class is obsolete.  Please use CogIPTwoImageAddEditV2 instead.
    /// </summary>
    [AxHost.ClsidAttribute("{04201de1-ef1e-11d5-bd94-0050da5d0a21}")]
    [Obsolete("This class is obsolete.  Please use CogIPTwoImageAddEditV2 instead.")]
    [ToolboxBitmap(typeof(Cognex.VisionPro.ImageProcessing.CogIPTwoImageAddEdit))]
    [DefaultEvent("Resize")]
    [DesignTimeVisible(true)]
    [ToolboxItem(true)]
    public class CogIPTwoImageAddEdit : AxHost
    {
        /// <summary>
        /// Cached managed subject, kept in step with the control's subject by the Subject setter
        /// and OnSubjectChangedByOcx.
        /// </summary>
        private CogIPTwoImageAddTool mTool;
        /// <summary>
        /// Exists only between AttachInterfaces and DetachSink; null otherwise.
        /// </summary>
        private Cognex.VisionPro.Implementation.Internal.CogToolEditFrameSink mEditFrameSink;
        /// <summary>
        /// Automation object for the actual ActiveX control
        /// </summary>
        private Cognex.VisionPro.Interop.CogIPAddEdit ocx;
        /// <summary>
        /// Held in a field so the sink object stays referenced while connected.
        /// </summary>
        private CogIPAddEditEventMulticaster eventMulticaster;
        /// <summary>
        /// Connection to the control's event interface; DetachSink disconnects it.
        /// </summary>
        private ConnectionPointCookie cookie;
        /// <summary>
        /// Default Dot Net wrapper constructor.
        /// Associates the CLSID for the Active X Control with this class
        /// </summary>
        public CogIPTwoImageAddEdit()
            : base("04201de1-ef1e-11d5-bd94-0050da5d0a21")
        {
        }

        #region Interface Pass Throughs
            #region EditFrame
            /// <summary>
            /// This property is required for tool editing controls.  It is
            /// generally not used directly.
            /// </summary>
            /// <value> Get (read-only) returns the actual CogToolEditFrame object.</value>
            [DispId(1745027074)]
            [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public virtual Object EditFrame
            {
                get
                {
                    // Until AttachInterfaces assigns ocx, every member here throws
                    // InvalidActiveXStateException.
                    if (ocx == null)
                    {
                        throw new InvalidActiveXStateException("EditFrame", ActiveXInvokeKind.PropertyGet);
                    }
                    return ocx.EditFrame;
                }
            }
            #endregion
            #region Subject
            [DispId(1745027073)]
            [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            
            /// <summary>
            /// This is  a required property for subject editing controls.  This is the subject of type CogTool
            /// that is to be edited by this control.
            /// </summary>
            /// <value> Get/Set (read-write) subject.</value>
            public virtual CogIPTwoImageAddTool Subject
            {
                get
                {
                    if (ocx == null)
                    {
                        throw new InvalidActiveXStateException("Subject", ActiveXInvokeKind.PropertyGet);
                    }
                    // A lazy fill that runs only while the cache is empty; afterwards the cached
                    // tool is returned even if the control's subject changed.
                    if (mTool == null && ocx.Subject != null)
                        mTool = (CogIPTwoImageAddTool)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
                    return mTool;
                }
                set
                {
                    if (ocx == null)
                    {
                        throw new InvalidActiveXStateException("Subject", ActiveXInvokeKind.PropertySet);
                    }
                    if (mTool == null && ocx.Subject != null)
                        mTool = (CogIPTwoImageAddTool)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
                    // Only a different reference triggers events and reassignment.
                    if (!ReferenceEquals(mTool, value))
                    {
                        // The same args go to both events, recording the old cached tool and the
                        // requested one.
                        CogSubjectChangeEventArgs aa = new CogSubjectChangeEventArgs(CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.ChangedByUserCode, mTool, value);
                        // Handlers run before the switch and still see the old subject.
                        OnSubjectChanging(aa);
                        mTool = value;
                        // The cache and the control are both set to the new tool, null included.
                        ocx.Subject = (Cognex.VisionPro.Interop.CogIPTwoImageAddTool)Cognex.VisionPro.Implementation.CogInteropMarshal.GetInteropInterfaceForObject(mTool);
                        OnSubjectChanged(aa);
                    }
                }
            }
            #endregion

        #region Events
            #region SubjectChanging
        /// <summary>
        /// CogToolEditFrame Subject Changes
        /// </summary>
        public new event EventHandler SubjectChanging;
        /// <summary>
        /// Raise or reraise the SubjectChanging event
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnSubjectChanging(System.EventArgs e)
        {
            if (SubjectChanging != null)
            {
                SubjectChanging(this, e);
            }
        }
            #endregion
            #region SubjectChanged
        /// <summary>
        /// CogToolEditFrame Subject Changes
        /// </summary>
        public new event EventHandler SubjectChanged;
        /// <summary>
        /// Raise or reraise the SubjectChanged event
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnSubjectChanged(System.EventArgs e)
        {
            if (SubjectChanged != null)
            {
                SubjectChanged(this, e);
            }
        }
        /// <summary>
        /// Called by the event multicaster for the corresponding event.
        /// </summary>
        /// <param name="reset">Tell sink of immenent reset of ocx</param>
        protected virtual void OnSubjectChangedByOcx(bool reset)
        {
            // ChangedOcxSink when a reset is coming, else ChangedOcx. Both events carry the old
            // cached tool and the control's current subject.
            Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs args = new Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs(reset ? Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.ChangedOcxSink :
                Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.ChangedOcx, mTool, (CogIPTwoImageAddTool)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject));
            OnSubjectChanging(args);
            // Taken from args.NewSubject between the two events.
            mTool = (CogIPTwoImageAddTool)args.NewSubject;
            OnSubjectChanged(args);
        }
            #endregion
        #endregion

        #region AutoCreateTool

            /// <summary>
            /// This property is required for subject editing controls.  
            /// This tell the control weather it should create a subject automatically,
            /// if none has been specified.
            /// </summary>
            [DispId(1745027072)]
            [DefaultValue(true)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public virtual bool AutoCreateTool
            {
                get
                {
                    // This AutoCreateTool sits after the events here but behaves like the ones in
                    // the other wrappers.
                    if (ocx == null)
                    {
                        throw new InvalidActiveXStateException("AutoCreateTool", ActiveXInvokeKind.PropertyGet);
                    }
                    return ocx.AutoCreateTool;
                }
                set
                {
                    if (ocx == null)
                    {
                        throw new InvalidActiveXStateException("AutoCreateTool", ActiveXInvokeKind.PropertySet);
                    }
                    ocx.AutoCreateTool = value;
                }
            }
            #endregion

        #region Acccess To AddIns, ToolbarItems, and ContextMenuItems
        /// <summary>
        /// This property is required for tool editing controls.  It is
        /// generally not used directly.
        /// </summary>
        /// <value> Get (read-only) returns the control's controls.</value>
        [DispId(1745027102)]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]

        public virtual Object CogControls
        {
            get
            {
                if (ocx == null)
                {
                    // The exception reports "CtlControls", not CogControls.
                    throw new InvalidActiveXStateException("CtlControls", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Controls;
            }
        }
            #endregion

        #region Refresh
        /// <summary>
        /// Refresh method for ImageAdd edit. Required by some Controls.
        /// </summary>
        public override void Refresh()
        {

            // No base fallback; Refresh throws when unattached.
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("CtlRefresh", ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Refresh();
        }
            #endregion
        #region Resize
        /// <summary>
        /// Raised whenever the control is resized.
        /// </summary>
        public new event EventHandler Resize;

        #endregion
        #endregion

        #region CreateSink, DetachSink, AttachInterfaces, AxHost Overrides
        /// <summary>
        /// Callback for AxHost, makes the association between the ActiveX control 
        /// and this wrapper.  AAA notation specifes that this is an Impelementation 
        /// Method, only a brief description is needed (never Parm or Return tags).
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                // A failure is swallowed, leaving the control without events and cookie possibly
                // null.
                eventMulticaster = new CogIPAddEditEventMulticaster(this);
                cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(Cognex.VisionPro.Interop.__CogIPAddEdit));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Implementation Method for disconnecting connection points.
        /// </summary>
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
            }
        }

        /// <summary>
        /// Callback from AxHost that occurs when the ActiveX host kernel is initalizing
        /// the interfaces for an Active X control that has been hosted inside a Dot Net wrapper
        /// </summary>
        protected override void AttachInterfaces()
        { 
            try
            {
                // Must stay the CogIPAddEdit interface; a failed cast leaves ocx null through the
                // catch.
                ocx = (Cognex.VisionPro.Interop.CogIPAddEdit)
                    GetOcx();
                if (ocx != null)
                {
                    // CreatedByDotNet is set by reflection before the frame sink is attached.
                    ocx.EditFrame.GetType().InvokeMember("CreatedByDotNet", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.SetProperty, null, ocx.EditFrame, new object[] { true });
                    mEditFrameSink = new Cognex.VisionPro.Implementation.Internal.CogToolEditFrameSink(ocx.EditFrame, this);
                }
            }
            catch (Exception)
            {
            }
        }
            #endregion

        #region CogDotNetEnvironment overrides
        /// <summary>
        /// Throws the resize event when required.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void RaiseOnResizeEvent(object sender, EventArgs e)
        {
            if (Resize != null)
            {
                // Handlers receive the sender that was passed in, not necessarily this wrapper.
                Resize(sender, e);
            }
        }
        #endregion
    }
}
