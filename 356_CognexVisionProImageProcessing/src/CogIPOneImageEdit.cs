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
    /// This class is obsolete.  Please use CogIPOneImageEditV2 instead.
    /// </summary>
    [AxHost.ClsidAttribute("{137b6576-0a86-11d6-bd97-0050da5d0a21}")]
    [Obsolete("This class is obsolete.  Please use CogIPOneImageEditV2 instead.")]
    [ToolboxBitmap(typeof(Cognex.VisionPro.ImageProcessing.CogIPOneImageEdit))]
    [DefaultEvent("Resize")]
    [DesignTimeVisible(true)]
    [ToolboxItem(true)]
    public class CogIPOneImageEdit : AxHost
    {
        /// <summary>
        /// Cached managed subject. The Subject getter fills it lazily from the control, and the
        /// setter and OnSubjectChangedByOcx replace it.
        /// </summary>
        private CogIPOneImageTool mTool;
        /// <summary>
        /// Created in AttachInterfaces and disposed in DetachSink; it is null before the control is
        /// attached and after it is detached.
        /// </summary>
        private Cognex.VisionPro.Implementation.Internal.CogToolEditFrameSink mEditFrameSink;
        /// <summary>
        /// Automation object for the actual ActiveX control
        /// </summary>
        private Cognex.VisionPro.Interop.CogIPOneImageEdit ocx;
        /// <summary>
        /// Kept in a field so the event sink lives as long as the connection that uses it.
        /// </summary>
        private CogIPOneImageEditEventMulticaster eventMulticaster;
        /// <summary>
        /// Connection to the control's event interface; DetachSink disconnects it.
        /// </summary>
        private ConnectionPointCookie cookie;
        /// <summary>
        /// Default Dot Net wrapper constructor.
        /// Associates the CLSID for the Active X Control with this class
        /// </summary>
        public CogIPOneImageEdit()
            : base("137b6576-0a86-11d6-bd97-0050da5d0a21")
        {
        }

        #region Interface Pass Throughs
            #region EditFrame
            /// <summary>
            /// This property is required for tool editing controls.  It is
            /// generally not used directly.
            /// </summary>
            /// <value> Get (read-only) returns the actual CogToolEditFrame object.</value>
            [DispId(1745027075)]
            [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public virtual Object EditFrame
            {
                get
                {
                    // Every pass-through checks ocx first, because ocx stays null until
                    // AttachInterfaces runs or when GetOcx failed.
                    if (ocx == null)
                    {
                        throw new InvalidActiveXStateException("EditFrame", ActiveXInvokeKind.PropertyGet);
                    }
                    return ocx.EditFrame;
                }
            }
            #endregion
            #region AutoCreateTool
            /// <summary>
            /// If the subject is null, then when the Run method is called, should a default
            /// instance of the subject type tool be created automatically?
            /// </summary>
            /// <value> Get/Set (read/write) AutoCreateTool flag.</value>
            [DispId(1745027074)]
            [DefaultValue(true)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public virtual bool AutoCreateTool
            {
                get
                {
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
            #region Subject
            [DispId(1745027073)]
            [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            
            /// <summary>
            /// This is  a required property for subject editing controls.  This is the subject of type CogTool
            /// that is to be edited by this control.
            /// </summary>
            /// <value> Get/Set (read-write) subject.</value>
            public virtual CogIPOneImageTool Subject
            {
                get
                {
                    if (ocx == null)
                    {
                        throw new InvalidActiveXStateException("Subject", ActiveXInvokeKind.PropertyGet);
                    }
                    // Only wraps the control's subject when nothing is cached. A subject the
                    // control changes on its own reaches mTool only through OnSubjectChangedByOcx.
                    if (mTool == null && ocx.Subject != null)
                        mTool = (CogIPOneImageTool)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
                    return mTool;
                }
                set
                {
                    if (ocx == null)
                    {
                        throw new InvalidActiveXStateException("Subject", ActiveXInvokeKind.PropertySet);
                    }
                    if (mTool == null && ocx.Subject != null)
                        mTool = (CogIPOneImageTool)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
                    // Reference comparison, so setting the same instance again raises no events
                    // and does not reassign the control's subject.
                    if (!ReferenceEquals(mTool, value))
                    {
                        // The same args object goes to both events, so handlers see identical old
                        // and new subjects before and after the change.
                        CogSubjectChangeEventArgs aa = new CogSubjectChangeEventArgs(CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.ChangedByUserCode, mTool, value);
                        // SubjectChanging runs before any state changes, so its handlers can still
                        // read the old subject through mTool.
                        OnSubjectChanging(aa);
                        mTool = value;
                        // The control gets the interop interface of the cached tool, so mTool and
                        // the control's subject stay the same object.
                        ocx.Subject = (Cognex.VisionPro.Interop.CogIPOneImageTool)Cognex.VisionPro.Implementation.CogInteropMarshal.GetInteropInterfaceForObject(mTool);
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
            // reset selects ChangedOcxSink instead of ChangedOcx, so handlers can tell a change
            // that comes before a control reset from an ordinary one.
            Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs args = new Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs(reset ? Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.ChangedOcxSink :
                Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.ChangedOcx, mTool, (CogIPOneImageTool)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject));
            OnSubjectChanging(args);
            // mTool is taken from args.NewSubject after SubjectChanging runs, not from the control
            // directly.
            mTool = (CogIPOneImageTool)args.NewSubject;
            OnSubjectChanged(args);
        }
            #endregion
        #endregion

        #region Acccess To AddIns, ToolbarItems, and ContextMenuItems
        /// <summary>
        /// This property is required for tool editing controls.  It is
        /// generally not used directly.
        /// </summary>
        /// <value> Get (read-only) returns the control's controls.</value>
        [DispId(1745027072)]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]

        public virtual Object CogControls
        {
            get
            {
                if (ocx == null)
                {
                    // The exception names "CtlControls" rather than the property name CogControls.
                    throw new InvalidActiveXStateException("CtlControls", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Controls;
            }
        }
            #endregion

        #region Refresh
        /// <summary>
        /// Refresh method for the one-image processing edit. Required by some Controls.
        /// </summary>
        public override void Refresh()
        {

            // The override throws instead of calling the base Refresh when no control is attached.
            if (ocx == null)
            {
                // The exception names "CtlRefresh", not Refresh.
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
                // Any failure here is swallowed, so the wrapper keeps working without control
                // events and cookie may stay null.
                eventMulticaster = new CogIPOneImageEditEventMulticaster(this);
                cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(Cognex.VisionPro.Interop.__CogIPOneImageEdit));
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
                // The cast fails if the hosted control lacks this interface; the catch then leaves
                // ocx null and every member throws InvalidActiveXStateException.
                ocx = (Cognex.VisionPro.Interop.CogIPOneImageEdit)
                    GetOcx();
                if (ocx != null)
                {
                    // Sets CreatedByDotNet through late binding on the edit frame before the frame
                    // sink is attached to it.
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
                // The sender is passed through unchanged, so handlers may receive an object other
                // than this wrapper.
                Resize(sender, e);
            }
        }
        #endregion
    }
}
