/*
 * Hosts an ActiveX caliper edit control as a Windows Forms control by wrapping it in an AxHost.
 * AttachInterfaces stores the native control in ocx and hooks up an edit frame sink. CreateSink
 * connects an event multicaster through a connection point cookie, and DetachSink tears the sink
 * and cookie down. Every public property and method forwards to ocx and throws
 * InvalidActiveXStateException while ocx is null. The managed tool is cached in mTool, and
 * SubjectChanging and SubjectChanged are raised around each change made through the Subject setter
 * or reported by the control.
 */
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
    /// The class id in this attribute and the string passed to the base constructor are the same,
    /// so the host creates the control this attribute describes.
    /// </summary>
    [AxHost.ClsidAttribute("{058fa736-16f4-11d4-bf5a-006008be1019}")]
    [DesignTimeVisible(true)]
    [ToolboxItem(true)]
    [Obsolete("This class is obsolete.  Please use CogCaliperEditV2 instead.")]
    [DefaultEvent("Resize")]
    [ToolboxBitmap(typeof(Cognex.VisionPro.Caliper.CogCaliperEdit))]
    public class CogCaliperEdit : AxHost
    {
        /// <summary>
        /// The subject of the edit control.
        /// </summary>
        private Cognex.VisionPro.Caliper.CogCaliperTool mTool;

        /// <summary>
        /// reference to my edit frame change sink
        /// </summary>
        private Cognex.VisionPro.Implementation.Internal.CogToolEditFrameSink mEditFrameSink;

        /// <summary>
        /// The native control stays null until AttachInterfaces succeeds, and every member below
        /// checks it first.
        /// </summary>
        private Cognex.VisionPro.Interop.CogCaliperEdit ocx;
        /// <summary>
        /// Created in CreateSink and handed this host; the cookie ties it to the control's event
        /// interface until DetachSink disconnects it.
        /// </summary>
        private CogCaliperEditEventMulticaster eventMulticaster;
        private AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// Create the activeX host using the CLSID specified by the guid attribute.
        /// </summary>
        public CogCaliperEdit()
            : base("058fa736-16f4-11d4-bf5a-006008be1019")
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1745027073)]
        public virtual Cognex.VisionPro.Caliper.CogCaliperTool Subject
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Subject", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The tool is fetched lazily: the first read converts the control's interop
                // subject to the managed tool and caches it. Later reads return the cache without
                // asking the control again. Only this property's setter and OnSubjectChangedByOcx
                // update the cache.
                if (mTool == null && ocx.Subject != null)
                {
                    mTool = (Cognex.VisionPro.Caliper.CogCaliperTool)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
                }
                return mTool;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Subject", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The cache is filled before comparing, so that the event args report the tool the
                // control currently holds as the old subject rather than null.
                if (mTool == null && ocx.Subject != null)
                {
                    mTool = (Cognex.VisionPro.Caliper.CogCaliperTool)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
                }
                // Assigning the instance already held does nothing and raises no events. Setting
                // null when neither the cache nor the control has a tool is also a no-op.
                if (!object.ReferenceEquals(mTool, value))
                {
                    Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs e = new Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs(Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.SubjectPropertySet, mTool, value);
                    // SubjectChanging fires before the cache or the control changes, so handlers
                    // still see the old tool. If a handler throws, neither is updated.
                    OnSubjectChanging(e);
                    mTool = value;
                    // The new tool is converted back to its interop interface before the control
                    // receives it. A null value clears the control's subject.
                    ocx.Subject = (Cognex.VisionPro.Interop.CogCaliperTool)Cognex.VisionPro.Implementation.CogInteropMarshal.GetInteropInterfaceForObject(mTool);
                    // SubjectChanged fires only after both the cache and the control hold the new
                    // tool.
                    OnSubjectChanged(e);
                }
            }
        }

        [DispId(1745027074)]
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

        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1745027072)]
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
        [DispId(1745027092)]
        public virtual object CogControls
        {
            get
            {
                if (ocx == null)
                {
                    // Returns the control's own Controls object, which is separate from the child
                    // collection inherited from Control.
                    throw new AxHost.InvalidActiveXStateException("CtlControls", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Controls;
            }
        }

        /// <summary>
        /// Unlike the base Control.Refresh, this forwards the call to the ActiveX control and
        /// throws if the control is not yet attached.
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
        /// This and the three Refresh...Tab methods below only forward to the control, each with
        /// the same attached-control check.
        /// </summary>
        public virtual void UpdateResultsTab()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("UpdateResultsTab", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.UpdateResultsTab();
        }

        public virtual void RefreshGraphicsTab()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RefreshGraphicsTab", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.RefreshGraphicsTab();
        }

        public virtual void RefreshScoringTab()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RefreshScoringTab", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.RefreshScoringTab();
        }

        public virtual void RefreshSettingsTab()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RefreshSettingsTab", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.RefreshSettingsTab();
        }

        /// <summary>
        /// Because the parameters carry Optional without a default value, C# callers that omit them
        /// pass false.
        /// </summary>
        public virtual void SetSettingsCtrls([Optional] bool mode, [Optional] bool polarity1Mode)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetSettingsCtrls", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetSettingsCtrls(mode, polarity1Mode);
        }

        /// <summary>
        /// Called during initialization. 
        /// Sets up the event multicaster.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new CogCaliperEditEventMulticaster(this);
                // Any failure here is discarded, which leaves cookie null.
                cookie = new ConnectionPointCookie(ocx, eventMulticaster,
                    typeof(Cognex.VisionPro.Interop.__CogCaliperEdit));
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
                // Clearing the field means a second DetachSink call does not dispose the same sink
                // again.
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
                // If the cast fails, the exception is discarded and ocx stays null, so later
                // member calls throw InvalidActiveXStateException.
                ocx = (Cognex.VisionPro.Interop.CogCaliperEdit)GetOcx();

                // instantiate the edit frame (it always exists)
                if (ocx != null)
                {
                    // indicate that this edit frame was created by .NET 
                    // (ie not by the original ActiveX control).
                    ocx.EditFrame.GetType().InvokeMember("CreatedByDotNet",
                        BindingFlags.SetProperty | BindingFlags.Public | BindingFlags.Instance, null, ocx.EditFrame, new object[] { true });

                    // The sink receives both the edit frame and this host. It is disposed in
                    // DetachSink.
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
            // Synchronized locks on this instance, so concurrent add and remove calls on the same
            // control are serialized.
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
            // No subscribers leaves the delegate null. The caller's sender is passed on unchanged
            // rather than replaced with this host.
            if (ResizeEvent != null)
            {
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
            if (SubjectChangingEvent != null)
            {
                // The sender is always this host. The args are passed as EventArgs, so handlers
                // must cast them to CogSubjectChangeEventArgs to read the old and new subjects.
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
        /// Handles a subject change made inside the control. A true reset selects the SubjectReset
        /// trigger and false selects SubjectSet. The new subject is read from ocx.Subject and the
        /// cache is replaced between the two events. Unlike the setter, nothing is written back to
        /// the control, and the events fire even when the old and new tools are the same instance.
        /// </summary>
        protected virtual void OnSubjectChangedByOcx(bool reset)
        {
            Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs e = new Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs(reset ? Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.SubjectReset : Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.SubjectSet, mTool, Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject));
            OnSubjectChanging(e);
            mTool = (Cognex.VisionPro.Caliper.CogCaliperTool)(object)e.NewSubject;
            OnSubjectChanged(e);
        }

#pragma warning restore 0618
    }
}
