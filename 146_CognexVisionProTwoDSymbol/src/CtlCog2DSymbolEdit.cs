/*
 * Wraps an ActiveX edit control for a two-dimensional symbol tool as a Windows Forms control,
 * forwarding its properties to the COM object held in ocx. AxHost drives the life cycle:
 * AttachInterfaces fetches the control and hooks its edit frame, CreateSink connects an event
 * multicaster to the control's COM event source, and DetachSink undoes both. Until ocx is set,
 * every forwarding member throws InvalidActiveXStateException. Subject keeps a managed tool
 * wrapper cached in mTool next to the control's own subject. It raises SubjectChanging before and
 * SubjectChanged after each real change, whether the caller assigns a new tool or
 * OnSubjectChangedByOcx picks up the control's current subject.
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

    [DefaultEvent("Resize"), AxHost.ClsidAttribute("{b6c0c96a-ddde-4fdc-9c94-f4db439ac967}"), DesignTimeVisible(true), ToolboxItem(true), ToolboxBitmap(typeof(Cog2DSymbolEdit))]
    [Obsolete("This class is obsolete.  Please use Cog2DSymbolEditV2 instead.")]
    public class Cog2DSymbolEdit : AxHost
    {
        /// <summary>
        /// Managed wrapper for the control's current subject, filled lazily from ocx.Subject and
        /// compared by reference in the Subject setter to skip assignments of the same tool.
        /// </summary>
        private Cog2DSymbolTool mTool;
        /// <summary>
        /// Created in AttachInterfaces and disposed in DetachSink; it stays null if attaching
        /// failed before the sink was built.
        /// </summary>
        private CogToolEditFrameSink mEditFrameSink;
        /// <summary>
        /// Typed COM control returned by GetOcx; it is null before attachment or if the cast
        /// failed, and every forwarding member checks this.
        /// </summary>
        private Cognex.VisionPro.Interop.Cog2DSymbolEdit ocx;
        private Cog2DSymbolEditEventMulticaster eventMulticaster;
        /// <summary>
        /// Connection made in CreateSink, kept so DetachSink can disconnect the multicaster.
        /// </summary>
        private ConnectionPointCookie cookie;
        /// <summary>
        /// Backing delegate fields for the custom event accessors below.
        /// </summary>
        private EventHandler SubjectChangingEvent;
        private EventHandler SubjectChangedEvent;
        private EventHandler ResizeEvent;

        /// <summary>
        /// AxHost creates the ActiveX control from this CLSID string, which matches the
        /// ClsidAttribute on the class.
        /// </summary>
        public Cog2DSymbolEdit() : base("b6c0c96a-ddde-4fdc-9c94-f4db439ac967")
        {
        }

        /// <summary>
        /// Specifies how the edit control will behave in the absence of a tool to edit.
        /// <para>If <see cref="P:Cognex.VisionPro.TwoDSymbol.Cog2DSymbolEdit.AutoCreateTool" /> is set to true, the edit control will present the user with a default
        /// tool from which to obtain default values for the run parameters.</para>
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68030001), DefaultValue(true)]
        public virtual bool AutoCreateTool
        {
            get
            {
                // The underlying control exists only after AxHost has called AttachInterfaces, so
                // reading this earlier throws.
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
        /// A collection of the controls (menus, toolbars, edit boxes, etc.) in the Cog2DSymbolEdit.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68030000)]
        public virtual object CogControls
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("CtlControls", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Controls;
            }
        }

        /// <summary>
        /// Defines the type of tool to be created if the tool is not yet set.
        /// </summary>
        [DispId(0x68030036), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual short CustomSetup
        {
            // Write-only: with no getter, the value can only be pushed to the control.
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("CustomSetup", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CustomSetup = value;
            }
        }

        /// <summary>
        /// Called by AxHost once the ActiveX control exists. It casts the raw object to the typed
        /// interface, sets a flag on the edit frame, then wraps the frame in a sink tied to this
        /// control. Any exception is absorbed. If the cast fails, ocx stays null. If a later step
        /// throws, ocx is set but mEditFrameSink stays null, which is why DetachSink checks it.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = (Cognex.VisionPro.Interop.Cog2DSymbolEdit)this.GetOcx();
                if (this.ocx != null)
                {
                    // Reflection sets the frame's CreatedByDotNet property to true by name on the
                    // frame's runtime type, before the sink is attached.
                    this.ocx.EditFrame.GetType().InvokeMember("CreatedByDotNet", BindingFlags.SetProperty | BindingFlags.Public | BindingFlags.Instance, null, this.ocx.EditFrame, new object[] { true });
                    this.mEditFrameSink = new CogToolEditFrameSink(this.ocx.EditFrame, this);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Called by AxHost to hook up events: the multicaster receives the control's COM events
        /// through the connection point for the __Cog2DSymbolEdit source interface. If either step
        /// throws, the exception is absorbed and no events arrive.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new Cog2DSymbolEditEventMulticaster(this);
                this.cookie = new ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(Cognex.VisionPro.Interop.__Cog2DSymbolEdit));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Releases the frame sink before breaking the event connection; exceptions are absorbed
        /// rather than passed back to AxHost.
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
        [Browsable(false), DispId(0x68030003), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
        /// A tool to edit with the Cog2DSymbolEdit control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), DispId(0x68030002)]
        public virtual Cog2DSymbolTool Subject
        {
            // Returns the cached wrapper, creating it from the control's subject on first read.
            // Once cached, it is returned as is until the setter or OnSubjectChangedByOcx replaces
            // it. If the control has no subject, null is returned and nothing is cached.
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Subject", ActiveXInvokeKind.PropertyGet);
                }
                if ((this.mTool == null) && (this.ocx.Subject != null))
                {
                    this.mTool = (Cog2DSymbolTool)CogInteropMarshal.GetObjectForInteropInterface(this.ocx.Subject);
                }
                return this.mTool;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Subject", ActiveXInvokeKind.PropertySet);
                }
                // Syncs the cache first, so the reference comparison below is made against the
                // control's current subject and not against a null that was never loaded.
                if ((this.mTool == null) && (this.ocx.Subject != null))
                {
                    this.mTool = (Cog2DSymbolTool)CogInteropMarshal.GetObjectForInteropInterface(this.ocx.Subject);
                }
                // Assigning the same instance, for example reading Subject and writing it back,
                // raises no events and does not touch the control.
                if (!object.ReferenceEquals(this.mTool, value))
                {
                    // One argument object, marked ChangePending and holding the old and new
                    // subject, goes to both events.
                    CogEditControlBase.CogSubjectChangeEventArgs e = new CogEditControlBase.CogSubjectChangeEventArgs(CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.CogSubjectChange_ChangePending, this.mTool, value);
                    // Raised before mTool and ocx.Subject change, so handlers still see the old
                    // subject through the Subject property.
                    this.OnSubjectChanging(e);
                    this.mTool = value;
                    // The control receives the interop interface of the new tool; SubjectChanged
                    // follows only after both the cache and the control hold it.
                    this.ocx.Subject = (Cognex.VisionPro.Interop.Cog2DSymbolTool)CogInteropMarshal.GetInteropInterfaceForObject(this.mTool);
                    this.OnSubjectChanged(e);
                }
            }
        }

        public event EventHandler SubjectChanging
        {
            // Synchronized locks on this instance, so concurrent add and remove calls on the
            // delegate field do not lose handlers.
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

        /// <summary>
        /// Invokes with this as sender and the caller's arguments; it does nothing when no handler
        /// is attached.
        /// </summary>
        protected virtual void OnSubjectChanged(EventArgs e)
        {
            if (this.SubjectChangedEvent != null)
            {
                this.SubjectChangedEvent(this, e);
            }
        }

        protected virtual void OnSubjectChanging(EventArgs e)
        {
            if (this.SubjectChangingEvent != null)
            {
                this.SubjectChangingEvent(this, e);
            }
        }

        /// <summary>
        /// Rebuilds the cache from the control's current subject. reset selects the Reset trigger,
        /// and false selects ChangedByControl. The arguments carry the cached wrapper as the old
        /// subject and a wrapper of ocx.Subject as the new one. Changing handlers run while mTool
        /// still holds the old value; then mTool is taken from e.NewSubject and Changed fires.
        /// </summary>
        protected virtual void OnSubjectChangedByOcx(bool reset)
        {
            CogEditControlBase.CogSubjectChangeEventArgs e = new CogEditControlBase.CogSubjectChangeEventArgs(reset ? CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.CogSubjectChange_Reset : CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.CogSubjectChange_ChangedByControl, this.mTool, CogInteropMarshal.GetObjectForInteropInterface(this.ocx.Subject));
            this.OnSubjectChanging(e);
            this.mTool = (Cog2DSymbolTool)e.NewSubject;
            this.OnSubjectChanged(e);
        }

        /// <summary>
        /// Equivalent to the &lt;control&gt;_<see cref="E:Cognex.VisionPro.TwoDSymbol.Cog2DSymbolEdit.Resize" /> event, for use with the .NET Designer.Code. 
        /// Occurs when the Cog2DSymbolEdit is resized.
        /// </summary>
        public event EventHandler Resize
        {
            // This event has its own backing field and hides the base Control.Resize, so handlers
            // added through this type run only when RaiseOnResizeEvent is called.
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
        /// Passes the given sender through unchanged instead of substituting this.
        /// </summary>
        internal void RaiseOnResizeEvent(object sender, EventArgs e)
        {
            if (this.ResizeEvent != null)
            {
                this.ResizeEvent(sender, e);
            }
        }

        /// <summary>
        /// Overrides Control.Refresh to forward only to the ActiveX control. base.Refresh is not
        /// called, and with no control attached it throws instead of repainting.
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
