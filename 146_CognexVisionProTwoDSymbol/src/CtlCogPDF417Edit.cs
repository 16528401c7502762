/*
 * Wraps an ActiveX edit control for a PDF417 tool as a Windows Forms control, forwarding each
 * property to the COM object held in ocx. AxHost calls AttachInterfaces to get that object and
 * hook its edit frame, CreateSink to connect an event multicaster to its COM event source, and
 * DetachSink to release both. Every forwarding member throws InvalidActiveXStateException while
 * ocx is null. Subject keeps a managed tool wrapper in mTool and surrounds each real change, from
 * a caller or from OnSubjectChangedByOcx, with SubjectChanging and SubjectChanged.
 */
namespace Cognex.VisionPro.TwoDSymbol
{
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;
    using Cognex.VisionPro.Interop;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    [AxHost.ClsidAttribute("{6a4e8966-fe3b-11d6-bdef-0050da5d0a21}"), DefaultEvent("Resize"), ToolboxItem(true), ToolboxBitmap(typeof(CogPDF417Edit)), DesignTimeVisible(true)]
    [Obsolete("This class is obsolete.  Please use CogPDF417EditV2 instead.")]
    public class CogPDF417Edit : AxHost
    {
        /// <summary>
        /// Managed wrapper of the control's subject, loaded on demand and used by reference to skip
        /// assignments of the tool already held.
        /// </summary>
        private CogPDF417Tool mTool;
        /// <summary>
        /// Set in AttachInterfaces and disposed in DetachSink; it is null if attaching stopped
        /// before the sink was built.
        /// </summary>
        private CogToolEditFrameSink mEditFrameSink;
        /// <summary>
        /// Typed COM control from GetOcx; all forwarding members throw while it is null.
        /// </summary>
        private Cognex.VisionPro.Interop.CogPDF417Edit ocx;
        private CogPDF417EditEventMulticaster eventMulticaster;
        /// <summary>
        /// Stored by CreateSink so DetachSink can disconnect the multicaster.
        /// </summary>
        private ConnectionPointCookie cookie;
        /// <summary>
        /// Delegate fields behind the custom event accessors below.
        /// </summary>
        private EventHandler SubjectChangingEvent;
        private EventHandler SubjectChangedEvent;
        private EventHandler ResizeEvent;

        /// <summary>
        /// AxHost creates the ActiveX control from this CLSID string, which is also given in the
        /// class's ClsidAttribute.
        /// </summary>
        public CogPDF417Edit() : base("6a4e8966-fe3b-11d6-bdef-0050da5d0a21")
        {
        }

        /// <summary>
        /// A collection of the controls (menus, toolbars, edit boxes, etc.) in the CogPDF417Edit.
        /// </summary>
        [DispId(0x6803001e), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object CogControls
        {
            get
            {
                // The control is only available after AxHost has called AttachInterfaces; any
                // earlier read throws.
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("CtlControls", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Controls;
            }
        }

        /// <summary>
        /// Specifies how the edit control will behave in the absence of a tool to edit.
        /// <para>If <see cref="P:Cognex.VisionPro.TwoDSymbol.CogPDF417Edit.AutoCreateTool" /> is set to true, the edit control will present the user with a default
        /// tool from which to obtain default values for the run parameters.</para>
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(true), DispId(0x68030000)]
        public virtual bool AutoCreateTool
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("AutoCreateTool", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AutoCreateTool;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("AutoCreateTool", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AutoCreateTool = value;
            }
        }

        /// <summary>
        /// Called by AxHost after the ActiveX control is created. It casts to the typed interface,
        /// flags the edit frame and wraps the frame in a sink for this control. All exceptions are
        /// absorbed. A failed cast leaves ocx null; a later failure leaves ocx set and
        /// mEditFrameSink null, which DetachSink tolerates.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = (Cognex.VisionPro.Interop.CogPDF417Edit)this.GetOcx();
                if (this.ocx != null)
                {
                    // Reflection on the frame's runtime type sets its CreatedByDotNet property to
                    // true before the sink is attached.
                    this.ocx.EditFrame.GetType().InvokeMember("CreatedByDotNet", BindingFlags.SetProperty | BindingFlags.Public | BindingFlags.Instance, null, this.ocx.EditFrame, new object[] { true });
                    this.mEditFrameSink = new CogToolEditFrameSink(this.ocx.EditFrame, this);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Called by AxHost to connect events: the multicaster is advised on the control's
        /// __CogPDF417Edit source interface. A failure is absorbed, and no events are then
        /// delivered.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new CogPDF417EditEventMulticaster(this);
                this.cookie = new ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(Cognex.VisionPro.Interop.__CogPDF417Edit));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The frame sink is disposed before the event cookie is disconnected; exceptions are
        /// absorbed instead of reaching AxHost.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                // A sink that was never created is skipped, so the cookie is still
                // disconnected below.
                if (this.mEditFrameSink != null)
                    this.mEditFrameSink.Dispose();
                this.mEditFrameSink = null;
                this.cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The frame in which tool controls are drawn and the place where a tool's 
        /// results annotations are drawn, along with a number of various interactive 
        /// properties: zooming, panning, and property page invocation.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), DispId(0x68030002)]
        public virtual object EditFrame
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("EditFrame", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EditFrame;
            }
        }

        /// <summary>
        /// A tool to edit with the CogPDF417Edit control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), DispId(0x68030001)]
        public virtual CogPDF417Tool Subject
        {
            // On the first read the wrapper is built from the control's subject; later reads
            // return the cache until the setter or OnSubjectChangedByOcx replaces it. With no
            // subject on the control, null comes back and nothing is cached.
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Subject", ActiveXInvokeKind.PropertyGet);
                }
                if ((this.mTool == null) && (this.ocx.Subject != null))
                {
                    this.mTool = (CogPDF417Tool)CogInteropMarshal.GetObjectForInteropInterface(this.ocx.Subject);
                }
                return this.mTool;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Subject", ActiveXInvokeKind.PropertySet);
                }
                // Loading the cache before comparing means the test below sees the control's
                // actual subject.
                if ((this.mTool == null) && (this.ocx.Subject != null))
                {
                    this.mTool = (CogPDF417Tool)CogInteropMarshal.GetObjectForInteropInterface(this.ocx.Subject);
                }
                // Assigning the tool already held, such as writing back what Subject returned,
                // raises no events and skips the control.
                if (!object.ReferenceEquals(this.mTool, value))
                {
                    // A single ChangePending argument object, with old and new tool, is shared by
                    // both events.
                    CogEditControlBase.CogSubjectChangeEventArgs e = new CogEditControlBase.CogSubjectChangeEventArgs(CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.CogSubjectChange_ChangePending, this.mTool, value);
                    // Handlers see the old tool through Subject, since the cache and the control
                    // are changed only after this call.
                    this.OnSubjectChanging(e);
                    this.mTool = value;
                    // The control takes the new tool's interop interface; SubjectChanged is raised
                    // only after both the cache and the control hold it.
                    this.ocx.Subject = (Cognex.VisionPro.Interop.CogPDF417Tool)CogInteropMarshal.GetInteropInterfaceForObject(this.mTool);
                    this.OnSubjectChanged(e);
                }
            }
        }

        public event EventHandler SubjectChanging
        {
            // Synchronized locks this instance around each add and remove of the delegate field.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.SubjectChangingEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.SubjectChangingEvent -= value;
            }
        }

        public event EventHandler SubjectChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.SubjectChangedEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.SubjectChangedEvent -= value;
            }
        }

        protected virtual void OnSubjectChanged(EventArgs e)
        {
            if (this.SubjectChangedEvent != null)
            {
                this.SubjectChangedEvent(this, e);
            }
        }

        /// <summary>
        /// Calls handlers with this as sender; it does nothing when none is attached.
        /// </summary>
        protected virtual void OnSubjectChanging(EventArgs e)
        {
            if (this.SubjectChangingEvent != null)
            {
                this.SubjectChangingEvent(this, e);
            }
        }

        /// <summary>
        /// Reloads the cache from the control's own subject. With reset true the trigger is Reset,
        /// and with false it is ChangedByControl. The old subject is the cached wrapper and the new
        /// one wraps ocx.Subject. mTool is replaced with e.NewSubject only after the Changing
        /// handlers have run, and SubjectChanged follows.
        /// </summary>
        protected virtual void OnSubjectChangedByOcx(bool reset)
        {
            CogEditControlBase.CogSubjectChangeEventArgs e = new CogEditControlBase.CogSubjectChangeEventArgs(reset ? CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.CogSubjectChange_Reset : CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.CogSubjectChange_ChangedByControl, this.mTool, CogInteropMarshal.GetObjectForInteropInterface(this.ocx.Subject));
            this.OnSubjectChanging(e);
            this.mTool = (CogPDF417Tool)e.NewSubject;
            this.OnSubjectChanged(e);
        }

        /// <summary>
        /// Equivalent to the &lt;control&gt;_<see cref="E:Cognex.VisionPro.TwoDSymbol.CogPDF417Edit.Resize" /> event, for use with the .NET Designer.Code. 
        /// Occurs when the CogPDF417Edit is resized.
        /// </summary>
        public event EventHandler Resize
        {
            // Declared with its own backing field, it hides Control.Resize, so handlers added
            // through this type run only via RaiseOnResizeEvent.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.ResizeEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.ResizeEvent -= value;
            }
        }

        /// <summary>
        /// The sender argument is passed through as given and is not replaced by this.
        /// </summary>
        internal void RaiseOnResizeEvent(object sender, EventArgs e)
        {
            if (this.ResizeEvent != null)
            {
                this.ResizeEvent(sender, e);
            }
        }

        /// <summary>
        /// Forwards only to the ActiveX control without calling base.Refresh; with no control
        /// attached it throws rather than repainting.
        /// </summary>
        public override void Refresh()
        {
            if (this.ocx == null)
            {
                throw new InvalidActiveXStateException("CtlRefresh", ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Refresh();
        }
    }
}
