using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Cognex.VisionPro.Caliper
{
#pragma warning disable 0618
    /// <summary>
    /// Hosts the ActiveX find-circle editor. Every member that reaches the control throws
    /// InvalidActiveXStateException until AttachInterfaces has stored it in ocx.
    /// </summary>
    [AxHost.ClsidAttribute("{d8fabb04-556e-4a9b-b194-3e7f1a5f97e7}")]
    [DesignTimeVisible(true)]
    [ToolboxItem(true)]
    [Obsolete("This class is obsolete.  Please use CogFindCircleEditV2 instead.")]
    [DefaultEvent("Resize")]
    [ToolboxBitmap(typeof(Cognex.VisionPro.Caliper.CogFindCircleEdit))]
    public class CogFindCircleEdit : AxHost
    {
        /// <summary>
        /// The subject of the edit control.
        /// </summary>
        private Cognex.VisionPro.Caliper.CogFindCircleTool mTool;

        /// <summary>
        /// reference to my edit frame change sink
        /// </summary>
        private Cognex.VisionPro.Implementation.Internal.CogToolEditFrameSink mEditFrameSink;

        /// <summary>
        /// Null until AttachInterfaces runs, and left null if the cast or GetOcx fails, because
        /// that failure is swallowed.
        /// </summary>
        private Cognex.VisionPro.Interop.CogFindCircleEdit ocx;
        private CogFindCircleEditEventMulticaster eventMulticaster;
        /// <summary>
        /// Set by CreateSink; DetachSink disconnects it so the control stops calling the
        /// multicaster.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// Create the activeX host using the CLSID specified by the guid attribute.
        /// </summary>
        public CogFindCircleEdit()
            : base("d8fabb04-556e-4a9b-b194-3e7f1a5f97e7")
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1745027072)]
        public virtual Cognex.VisionPro.Caliper.CogFindCircleTool Subject
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Subject", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Caches the managed wrapper the first time the control reports a subject. After
                // that the cached mTool is returned without asking the control again, so a change
                // made inside the control reaches mTool only through OnSubjectChangedByOcx.
                if (mTool == null && ocx.Subject != null)
                {
                    mTool = (Cognex.VisionPro.Caliper.CogFindCircleTool)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
                }
                return mTool;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Subject", AxHost.ActiveXInvokeKind.PropertySet);
                }
                if (mTool == null && ocx.Subject != null)
                {
                    mTool = (Cognex.VisionPro.Caliper.CogFindCircleTool)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
                }
                // Assigning the same instance does nothing and raises no events. Null is accepted
                // and clears the subject when the current one is not already null.
                if (!object.ReferenceEquals(mTool, value))
                {
                    // The trigger marks this change as coming from the property setter. Old and
                    // new subjects are captured before mTool is overwritten.
                    Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs e = new Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs(Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.SubjectPropertySet, mTool, value);
                    // SubjectChanging handlers run while mTool and the control still hold the old
                    // subject.
                    OnSubjectChanging(e);
                    mTool = value;
                    // The control is updated only after the cache. If this call throws, mTool
                    // already holds the new value and SubjectChanged is not raised.
                    ocx.Subject = (Cognex.VisionPro.Interop.CogFindCircleTool)Cognex.VisionPro.Implementation.CogInteropMarshal.GetInteropInterfaceForObject(mTool);
                    OnSubjectChanged(e);
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1745027073)]
        public virtual object EditFrame
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("EditFrame", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Returns the raw COM edit frame. AttachInterfaces marks it as created by .NET and
                // hooks a change sink to it.
                return ocx.EditFrame;
            }
        }

        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1745027074)]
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

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1745027083)]
        public virtual object CogControls
        {
            get
            {
                if (ocx == null)
                {
                    // The exception name reported here is CtlControls, not the property name
                    // CogControls.
                    throw new AxHost.InvalidActiveXStateException("CtlControls", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Exposes the control's own Controls collection, not the WinForms
                // Control.Controls.
                return ocx.Controls;
            }
        }

        /// <summary>
        /// Replaces the base WinForms Refresh, so calling it forwards to the ActiveX control and
        /// throws before attachment.
        /// </summary>
        public override void Refresh()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CtlRefresh", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Refresh();
        }


        /// <summary>
        /// Called during initialization. 
        /// Sets up the event multicaster.
        /// </summary>
        protected override void CreateSink()
        {
            // Any failure is swallowed. The cookie then stays null and no control events reach the
            // multicaster.
            try
            {
                eventMulticaster =
                    new CogFindCircleEditEventMulticaster(this);
                cookie = new ConnectionPointCookie(ocx, eventMulticaster,
                    typeof(Cognex.VisionPro.Interop.__CogFindCircleEdit));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Called during termination.
        /// Disconnects the edit frame sink and the connection point cookie.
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
        /// Called during initialization. 
        /// Stores the native interop interface pointer and initializes 
        /// the edit frame sink.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // GetOcx returns the underlying COM object; the cast fixes which interop interface
                // the rest of the class uses.
                ocx = (Cognex.VisionPro.Interop.CogFindCircleEdit)GetOcx();

                // instantiate the edit frame (it always exists)
                if (ocx != null)
                {
                    // indicate that this edit frame was created by .NET 
                    // (ie not by the original ActiveX control).
                    ocx.EditFrame.GetType().InvokeMember("CreatedByDotNet",
                        BindingFlags.SetProperty | BindingFlags.Public | BindingFlags.Instance, null, ocx.EditFrame, new object[] { true });

                    // Created only when ocx is non-null and the reflective CreatedByDotNet call
                    // succeeds; otherwise mEditFrameSink stays null.
                    mEditFrameSink = new Cognex.VisionPro.Implementation.Internal.CogToolEditFrameSink(ocx.EditFrame, this);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Internal variable for Resize event.
        /// Do not access directly, use the methods add_Resize and remove_Resize.
        /// </summary>
        private System.EventHandler ResizeEvent;

        /// <summary>
        /// Adds a handler for the Resize event.
        /// </summary>
        public new event System.EventHandler Resize
        {
            // Synchronized locks on the instance, so concurrent add and remove calls cannot lose a
            // handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                ResizeEvent += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ResizeEvent -= value;
            }
        }

        /// <summary>
        /// Publishes the OnResize event.
        /// </summary>
        /// <remarks>
        /// OnResize is not exposed by the base class, so we need to refire the event.
        /// </remarks>
        internal void RaiseOnResizeEvent(object sender, EventArgs e)
        {
            // The check and the call read the field twice. A handler removed on another thread in
            // between can make the call throw NullReferenceException.
            if (ResizeEvent != null)
            {
                // The caller's sender is passed through unchanged, so handlers may receive the
                // source chosen by the multicaster rather than this control.
                ResizeEvent(sender, e);
            }
        }

        /// <summary>
        /// Internal variable for SubjectChanging event.
        /// Do not access directly, use the methods add_SubjectChanging and remove_SubjectChanging.
        /// </summary>
        private System.EventHandler SubjectChangingEvent;

        /// <summary>
        /// Adds a handler for the SubjectChanging event.
        /// </summary>
        public event System.EventHandler SubjectChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                SubjectChangingEvent += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                SubjectChangingEvent -= value;
            }
        }

        /// <summary>
        /// Fires the SubjectChanging event.
        /// </summary>
        protected virtual void OnSubjectChanging(EventArgs e)
        {
            // Handlers get the CogSubjectChangeEventArgs typed as EventArgs and must cast it to
            // read the old and new subjects.
            if (SubjectChangingEvent != null)
            {
                SubjectChangingEvent(this, e);
            }
        }

        /// <summary>
        /// Internal variable for SubjectChanged event.
        /// Do not access directly, use the methods add_SubjectChanged and remove_SubjectChanged.
        /// </summary>
        private System.EventHandler SubjectChangedEvent;

        /// <summary>
        /// Adds a handler for the SubjectChanged event.
        /// </summary>
        public event System.EventHandler SubjectChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                SubjectChangedEvent += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                SubjectChangedEvent -= value;
            }
        }

        /// <summary>
        /// Fires the SubjectChanged event.
        /// </summary>
        protected virtual void OnSubjectChanged(EventArgs e)
        {
            if (SubjectChangedEvent != null)
            {
                SubjectChangedEvent(this, e);
            }
        }

        /// <summary>
        /// Handles a subject change started inside the control. Reset selects SubjectReset,
        /// otherwise SubjectSet. The new subject is read back from the control, and the control is
        /// not written to.
        /// </summary>
        protected virtual void OnSubjectChangedByOcx(bool reset)
        {
            Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs e = new Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs(reset ? Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.SubjectReset : Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.SubjectSet, mTool, Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject));
            OnSubjectChanging(e);
            // mTool is taken from the event args rather than read again from the control, so the
            // cache holds exactly what SubjectChanging reported.
            mTool = (Cognex.VisionPro.Caliper.CogFindCircleTool)(object)e.NewSubject;
            OnSubjectChanged(e);
        }

#pragma warning restore 0618
    }
}
