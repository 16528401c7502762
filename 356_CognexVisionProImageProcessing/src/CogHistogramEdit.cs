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
    /// This class is obsolete.  Please use CogHistogramEditV2 instead.
    /// </summary>
    [AxHost.ClsidAttribute("{21d55511-cd3c-11d5-bd89-0050da5d0a21}")]
    [Obsolete("This class is obsolete.  Please use CogHistogramEditV2 instead.")]
    [ToolboxBitmap(typeof(Cognex.VisionPro.ImageProcessing.CogHistogramEdit))]
    [DefaultEvent("Resize")]
    [DesignTimeVisible(true)]
    [ToolboxItem(true)]
    public class CogHistogramEdit : AxHost
    {
        /// <summary>
        /// Cached managed subject. The Subject getter fills it lazily, and the setter and
        /// OnSubjectChangedByOcx replace it.
        /// </summary>
        private CogHistogramTool mTool;
        /// <summary>
        /// Created in AttachInterfaces and disposed in DetachSink; it is null before attach and
        /// after detach.
        /// </summary>
        private Cognex.VisionPro.Implementation.Internal.CogToolEditFrameSink mEditFrameSink;
        /// <summary>
        /// Automation object for the actual ActiveX control
        /// </summary>
        private Cognex.VisionPro.Interop.CogHistogramEdit ocx;
        /// <summary>
        /// Kept in a field so the event sink stays referenced while the connection point is live.
        /// </summary>
        private CogHistogramEditEventMulticaster eventMulticaster;
        /// <summary>
        /// Connection to the control's event interface; DetachSink disconnects it.
        /// </summary>
        private ConnectionPointCookie cookie;
        /// <summary>
        /// Default Dot Net wrapper constructor.
        /// Associates the CLSID for the Active X Control with this class
        /// </summary>
        public CogHistogramEdit()
            : base("21d55511-cd3c-11d5-bd89-0050da5d0a21")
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
                    // ocx stays null until AttachInterfaces succeeds, so each pass-through checks
                    // it and throws instead of failing with a null reference.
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
            [DispId(1745027073)]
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
            [DispId(1745027072)]
            [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            
            /// <summary>
            /// This is  a required property for subject editing controls.  This is the subject of type CogTool
            /// that is to be edited by this control.
            /// </summary>
            /// <value> Get/Set (read-write) subject.</value>
            public virtual CogHistogramTool Subject
            {
                get
                {
                    if (ocx == null)
                    {
                        throw new InvalidActiveXStateException("Subject", ActiveXInvokeKind.PropertyGet);
                    }
                    // The cache is filled from the control only when empty. Later changes made by
                    // the control arrive through OnSubjectChangedByOcx instead.
                    if (mTool == null && ocx.Subject != null)
                        mTool = (CogHistogramTool)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
                    return mTool;
                }
                set
                {
                    if (ocx == null)
                    {
                        throw new InvalidActiveXStateException("Subject", ActiveXInvokeKind.PropertySet);
                    }
                    if (mTool == null && ocx.Subject != null)
                        mTool = (CogHistogramTool)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
                    // Assigning the same instance is a no-op with no events. A different instance,
                    // including null, raises both events.
                    if (!ReferenceEquals(mTool, value))
                    {
                        // One args object is shared by SubjectChanging and SubjectChanged,
                        // carrying the old cached tool and the new value.
                        CogSubjectChangeEventArgs aa = new CogSubjectChangeEventArgs(CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.ChangedByUserCode, mTool, value);
                        // Raised before mTool and the control change, so handlers still observe
                        // the previous subject.
                        OnSubjectChanging(aa);
                        mTool = value;
                        // The control receives the interop form of the new tool, so the cache and
                        // the control agree.
                        ocx.Subject = (Cognex.VisionPro.Interop.CogHistogramTool)Cognex.VisionPro.Implementation.CogInteropMarshal.GetInteropInterfaceForObject(mTool);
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
            // reset marks the change as ChangedOcxSink, meaning the control is about to reset;
            // otherwise it is ChangedOcx.
            Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs args = new Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs(reset ? Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.ChangedOcxSink :
                Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.ChangedOcx, mTool, (CogHistogramTool)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject));
            OnSubjectChanging(args);
            // The cache is updated between the two events, from the subject carried in args.
            mTool = (CogHistogramTool)args.NewSubject;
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
        [DispId(1745027102)]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]

        public virtual Object CogControls
        {
            get
            {
                if (ocx == null)
                {
                    // The exception reports "CtlControls" as the member name.
                    throw new InvalidActiveXStateException("CtlControls", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Controls;
            }
        }
            #endregion

        #region Refresh
        /// <summary>
        /// Refresh method for Histogram edit. Required by some Controls.
        /// </summary>
        public override void Refresh()
        {

            // Refresh throws when no control is attached rather than falling back to the base
            // repaint.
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
                // Exceptions are swallowed, so a failed connection leaves the control without
                // events and cookie may stay null.
                eventMulticaster = new CogHistogramEditEventMulticaster(this);
                cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(Cognex.VisionPro.Interop.__CogHistogramEdit));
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
                // A failed cast or GetOcx call is caught, leaving ocx null and every member
                // throwing InvalidActiveXStateException.
                ocx = (Cognex.VisionPro.Interop.CogHistogramEdit)
                    GetOcx();
                if (ocx != null)
                {
                    // Flags the edit frame through reflection as CreatedByDotNet before creating
                    // the frame sink for it.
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
                // Forwards the caller's sender rather than this wrapper.
                Resize(sender, e);
            }
        }
        #endregion
    }
}
