using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Diagnostics;


namespace Cognex.VisionPro.PMAlign
{
    /// <summary>
    /// Class to wrap up the call backs from the OCX.
    /// </summary>
    /// <exclude/>
    internal class CogPMAlignEditEventMulticaster : Cognex.VisionPro.Interop.__CogPMAlignEdit
    {
        CogPMAlignEdit parent;

        /// <summary>
        /// This receives COM callbacks from the control and forwards them to the owning wrapper. It
        /// holds a strong reference to the parent.
        /// </summary>
        internal CogPMAlignEditEventMulticaster(CogPMAlignEdit p)
        {
            parent = p;
        }

        void Cognex.VisionPro.Interop.__CogPMAlignEdit.Resize()
        {
            // Null event arguments are passed on to Resize listeners, so handlers must not rely on
            // e.
            parent.RaiseOnResizeEvent(parent, null);
        }
    }


    /// <summary>
    /// ActiveX control for tool editing.
    /// </summary>
    /// <remarks>
    /// <para>
    /// CogPMAlignEdit is a user control class that can be thought as a wrapper for 
    /// an ActiveX control that can be used in specialized applications that requires sophisticated user interactions. 
    /// </para>
    /// <para>
    /// Most of the methods and properties are wrappers around the CogPMAlignTool object model.
    /// Consult the VisionPro ActiveX documentation for more details.  Additional properties can be found below:
    /// </para>
    /// <list type="table">
    /// <listheader>
    /// <term>Property</term>
    /// </listheader>
    /// <item>
    /// <term><see cref="CogPMAlignEdit.AutoCreateTool"/></term>
    /// </item>
    /// <item>
    /// <term><see cref="CogPMAlignEdit.EditFrame"/></term>
    /// </item>
    /// <item>
    /// <term><see cref="CogPMAlignEdit.Subject"/></term>
    /// </item>
    /// <item>
    /// <term><see cref="CogPMAlignEdit.CogControls"/></term>
    /// </item>
    /// </list>
    /// <para><b>Additional Information</b></para>
    /// <para>
    /// ActiveX controls support only enumeration types with a base type of Integer.
    /// As a result, all VisionPro enumerations that do not contain Integer as their 
    /// base type are not guaranteed to work in exposed properties or methods 
    /// whose host class contains the ComVisibleAttribute.
    /// </para>
    /// </remarks>
    [
    Obsolete("This class is obsolete.  Please use CogPMAlignEditV2 instead."),
    AxHost.ClsidAttribute("{d5383628-7547-11d5-bf9d-006008be1019}"),
    ToolboxBitmap(typeof(CogPMAlignEdit)),
    ToolboxItem(true),
    DefaultEvent("Resize"),
    DesignTimeVisible(true)
    ]
    public class CogPMAlignEdit : AxHost
    {
        private CogPMAlignTool mTool;
        private Cognex.VisionPro.Implementation.Internal.CogToolEditFrameSink mEditFrameSink;

        private Cognex.VisionPro.Interop.CogPMAlignEdit ocx;
        private CogPMAlignEditEventMulticaster eventMulticaster;
        private AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// Constructor.
        /// </summary>
        public CogPMAlignEdit() : 
            base("d5383628-7547-11d5-bf9d-006008be1019")
        {
        }

        /// <summary>
        /// Whether tool needs to be set. The control will automatically create a tool for
        /// user if true. Default is true.
        /// </summary>
        [
        DefaultValue(true),
        DispId(0x68030002),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual bool AutoCreateTool
        {
            get
            {
                if (this.ocx == null)
                    throw new AxHost.InvalidActiveXStateException("AutoCreateTool", ActiveXInvokeKind.PropertyGet);
                return (bool)this.ocx.AutoCreateTool;
            }
            set
            {
                if (this.ocx == null)
                    throw new AxHost.InvalidActiveXStateException("AutoCreateTool", ActiveXInvokeKind.PropertySet);
                this.ocx.AutoCreateTool = (bool)value;
            }
        }


        /// <summary>
        /// The ActiveX edit frame.
        /// </summary>
        [
        DispId(0x68030001),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)
        ]
        public virtual object EditFrame
        {
            get
            {
                if (this.ocx == null)
                    throw new AxHost.InvalidActiveXStateException("EditFrame", ActiveXInvokeKind.PropertyGet);
                return (object)this.ocx.EditFrame;
            }
        }

        /// <summary>
        /// The subject whose properties will be modified by the edit control.
        /// </summary>
        /// <remarks>
        /// <para>
        /// In .NET, a reference to the Subject should be kept in the code. 
        /// Since some information between the tool and the DisplayEdit is hidden, saving the subject 
        /// to a file cannot be done using the tool's Save() method. 
        /// Call the tool saving methods on the Subject from your .NET code, not the control's Subject property.
        /// </para>
        /// </remarks>
        [
        DispId(0x68030000),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)
        ]
        public virtual CogPMAlignTool Subject
        {
            get
            {
                if (this.ocx == null)
                    throw new AxHost.InvalidActiveXStateException("Subject", ActiveXInvokeKind.PropertyGet);

                // The managed tool is fetched lazily from the control the first time it is read
                // and then cached. Later changes made inside the control reach the cache only
                // through OnSubjectChangedByOcx.
                if (mTool == null)
                    if (this.ocx.Subject != null)
                        mTool = (CogPMAlignTool)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(this.ocx.Subject);

                return mTool;
            }
            set
            {
                if (this.ocx == null)
                    throw new AxHost.InvalidActiveXStateException("Subject", ActiveXInvokeKind.PropertySet);

                if (mTool == null)
                    if (this.ocx.Subject != null)
                        mTool = (CogPMAlignTool)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(this.ocx.Subject);

                // Assigning the same instance again is a no-op, so no changing or changed events
                // fire for it.
                if (!object.ReferenceEquals(mTool, value))
                {
                    // The same argument object goes to both the Changing and Changed listeners,
                    // carrying the old tool and the new value.
                    Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs e = new Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs(Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.NEW_SUBJECT, mTool, value);
                    this.OnSubjectChanging(e);

                    // The managed field is set before the control is updated. If the interop
                    // assignment throws, the cache already holds the new tool and SubjectChanged
                    // is not raised.
                    mTool = value;
                    this.ocx.Subject = (Cognex.VisionPro.Interop.CogPMAlignTool)Cognex.VisionPro.Implementation.CogInteropMarshal.GetInteropInterfaceForObject(mTool);

                    this.OnSubjectChanged(e);
                }
            }
        }

        /// <summary>
        /// Event for subject changing.
        /// </summary>
        public event System.EventHandler SubjectChanging; 
        /// <summary>
        /// Event for subject changed.
        /// </summary>
        public event System.EventHandler SubjectChanged;

        /// <summary>
        /// Call any listeners for the SubjectChanging event.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnSubjectChanging(System.EventArgs e)
        {
            if (this.SubjectChanging != null) 
                this.SubjectChanging(this, e);
        }

        /// <summary>
        /// Call any listeners for the SubjectChanged event.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnSubjectChanged(System.EventArgs e)
        {
            if (this.SubjectChanged != null) 
                this.SubjectChanged(this, e);
        }

        /// <summary>
        /// Update if subject changed by OCX.
        /// </summary>
        /// <param name="reset"></param>
        protected virtual void OnSubjectChangedByOcx(bool reset)
        {
            // Trigger OCX_RESET or OCX_CHANGE tells listeners the change came from inside the
            // control rather than from the Subject setter.
            Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs e = new Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs((reset ? Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.OCX_RESET : Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.OCX_CHANGE), 
                mTool, Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(this.ocx.Subject));

            this.OnSubjectChanging(e);

            // The new subject is read back from the event arguments after Changing listeners have
            // run, so the cast fails if the object is not a CogPMAlignTool.
            mTool = (CogPMAlignTool)e.NewSubject;

            this.OnSubjectChanged(e);
        }

        /// <summary>
        /// List of subject's controls.
        /// </summary>
        [
        DispId(0x6803003A),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)
        ]
        public virtual object CogControls
        {
            get
            {
                if (this.ocx == null)
                    throw new AxHost.InvalidActiveXStateException("CtlControls", ActiveXInvokeKind.PropertyGet);
                return (object)this.ocx.Controls;
            }
        }

        #region Resize Event

        /// <summary>
        /// Resize event.
        /// </summary>
        new public event System.EventHandler Resize;

        #endregion

        /// <summary>
        /// Repaint the control. Same as calling the OCX's Refresh().
        /// </summary>
        public override void Refresh() 
        {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("Refresh", ActiveXInvokeKind.MethodInvoke);
            this.ocx.Refresh();
        }

        #region Custom Methods / Properties

        /// <summary>
        /// Create the sink for COM event callback.
        /// </summary>
        /// <remarks>
        /// You should create a separate sink for every object that requires one. If you 
        /// don't create the separate sink, you'll get the ISupportErrorInfo to the default 
        /// interface which will be __CogPMAlignEdit instead of the _CogPMAlignEdit that you are expecting.
        /// </remarks>
        protected override void CreateSink()
        {
            // Create an instance of our event monitor object.
            try
            {
                // Failures here are only reported through Debug.Fail, which does nothing in
                // release builds. If this fails, Resize notifications from the control are not
                // delivered.
                this.eventMulticaster = new CogPMAlignEditEventMulticaster(this);
                // And connect it up to event its events.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(Cognex.VisionPro.Interop.__CogPMAlignEdit));
            }
            catch (System.Exception e)
            {
                Debug.Fail(e.Message);
            }
        }

        /// <summary>
        /// Detach from the COM event sink.
        /// </summary>
        protected override void DetachSink()
        {
            // Disconnect the event sink.
            try
            {
                // A sink that was never created is skipped, so the cookie is still
                // disconnected below.
                if (this.mEditFrameSink != null)
                    this.mEditFrameSink.Dispose();
                this.mEditFrameSink = null;
                this.cookie.Disconnect();
            }
            catch (System.Exception e)
            {
                Debug.Fail(e.Message);
            }
        }

        /// <summary>
        /// Attach interface to the OCX.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // Every member that guards against a null ocx throws InvalidActiveXStateException
                // until this assignment succeeds.
                this.ocx = (Cognex.VisionPro.Interop.CogPMAlignEdit)this.GetOcx();

                // CreatedByDotNet is set through late-bound reflection on the edit frame object,
                // so a missing member fails only at run time and is caught below.
                if (this.ocx != null)
                {
                    // Explicitly call a private function on the CogPMAlignEdit object.
                    ocx.EditFrame.GetType().InvokeMember("CreatedByDotNet", System.Reflection.BindingFlags.Instance |
                                                                  System.Reflection.BindingFlags.Public |
                                                                  System.Reflection.BindingFlags.SetProperty,
                                                                  null, ocx.EditFrame, new object[] { true });

                    // The edit frame sink ties the control's edit frame to this wrapper.
                    // DetachSink disposes it before disconnecting the event cookie.
                    mEditFrameSink = new Cognex.VisionPro.Implementation.Internal.CogToolEditFrameSink(ocx.EditFrame, this);
                }
            }
            catch (System.Exception e)
            {
                Debug.Fail(e.Message);
            }
        }

        /// <summary>
        /// Call event listeners.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void RaiseOnResizeEvent(object sender, EventArgs e)
        {
            // The null check and the call read the event field twice, so a listener removed from
            // another thread between the two reads could leave a null call.
            if (Resize != null) 
                Resize(sender, e);
        }

        #endregion
    } // End class.
}
