/*
 * Wraps an ActiveX edit control for a two-dimensional symbol verification tool as a Windows Forms
 * control, forwarding each property to the COM object held in ocx. AxHost calls AttachInterfaces
 * to obtain that object and hook its edit frame, CreateSink to connect an event multicaster to its
 * COM event source, and DetachSink to release both. Any forwarding member used while ocx is null
 * throws InvalidActiveXStateException. Subject caches a managed tool wrapper in mTool and brackets
 * each real change, from a caller or from OnSubjectChangedByOcx, with SubjectChanging and
 * SubjectChanged.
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

    [AxHost.ClsidAttribute("{eb64d3d3-34a9-4920-97be-06ff19de9641}"), DefaultEvent("Resize"), ToolboxItem(true), DesignTimeVisible(true), ToolboxBitmap(typeof(Cog2DSymbolVerifyEdit))]
    [Obsolete("This class is obsolete.  Please use Cog2DSymbolVerifyEditV2 instead.")]
    public class Cog2DSymbolVerifyEdit : AxHost
    {
        /// <summary>
        /// Cached managed wrapper of the control's subject; it is loaded on demand and used for the
        /// reference check that suppresses same-tool assignments.
        /// </summary>
        private Cog2DSymbolVerifyTool mTool;
        /// <summary>
        /// Exists only between a successful AttachInterfaces and DetachSink; it is null when
        /// attaching stopped before the sink was built.
        /// </summary>
        private CogToolEditFrameSink mEditFrameSink;
        /// <summary>
        /// Typed COM control from GetOcx; while it is null, all forwarding members throw.
        /// </summary>
        private Cognex.VisionPro.Interop.Cog2DSymVerifyEdit ocx;
        private Cog2DSymVerifyEditEventMulticaster eventMulticaster;
        /// <summary>
        /// Kept from CreateSink so DetachSink can break the event connection.
        /// </summary>
        private ConnectionPointCookie cookie;
        /// <summary>
        /// Delegate fields behind the custom event accessors below.
        /// </summary>
        private EventHandler SubjectChangingEvent;
        private EventHandler SubjectChangedEvent;
        private EventHandler ResizeEvent;

        /// <summary>
        /// The CLSID string passed here is the one AxHost uses to create the ActiveX control, the
        /// same value as the class's ClsidAttribute.
        /// </summary>
        public Cog2DSymbolVerifyEdit() : base("eb64d3d3-34a9-4920-97be-06ff19de9641")
        {
        }

        /// <summary>
        /// A collection of the controls (menus, toolbars, edit boxes, etc.) in the Cog2DSymbolVerifyEdit.
        /// </summary>
        [Browsable(false), DispId(0x68030000), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object CogControls
        {
            get
            {
                // Throws until AxHost has attached the control, for example when read before the
                // handle is created.
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("CtlControls", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Controls;
            }
        }

        /// <summary>
        /// Specifies how the edit control will behave in the absence of a tool to edit.
        /// <para>If <see cref="P:Cognex.VisionPro.TwoDSymbol.Cog2DSymbolVerifyEdit.AutoCreateTool" /> is set to true, the edit control will present the user with a default
        /// tool from which to obtain default values for the run parameters.</para>
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68030001), DefaultValue(true)]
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
        /// AxHost calls this after creating the ActiveX control. It casts to the typed interface,
        /// sets a flag on the edit frame and wraps the frame in a sink bound to this control.
        /// Exceptions are absorbed. A failed cast leaves ocx null; a failure after the cast leaves
        /// ocx set and mEditFrameSink null, a case DetachSink handles.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = (Cognex.VisionPro.Interop.Cog2DSymVerifyEdit)this.GetOcx();
                if (this.ocx != null)
                {
                    // Sets CreatedByDotNet to true through reflection on the frame's runtime type,
                    // before the sink is created.
                    this.ocx.EditFrame.GetType().InvokeMember("CreatedByDotNet", BindingFlags.SetProperty | BindingFlags.Public | BindingFlags.Instance, null, this.ocx.EditFrame, new object[] { true });
                    this.mEditFrameSink = new CogToolEditFrameSink(this.ocx.EditFrame, this);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// AxHost calls this to hook up events; the multicaster is advised on the control's
        /// __Cog2DSymVerifyEdit source interface. A failure is absorbed, leaving cookie unset and
        /// no events delivered.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new Cog2DSymVerifyEditEventMulticaster(this);
                this.cookie = new ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(Cognex.VisionPro.Interop.__Cog2DSymVerifyEdit));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Disposes the frame sink first, then disconnects the event cookie; exceptions are
        /// absorbed and not passed back to AxHost.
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
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68030003)]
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
        /// A tool to edit with the Cog2DSymbolVerifyEdit control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), DispId(0x68030002)]
        public virtual Cog2DSymbolVerifyTool Subject
        {
            // Loads the wrapper from the control's subject on the first read and returns the
            // cached one afterwards, until the setter or OnSubjectChangedByOcx replaces it. A
            // control with no subject yields null and leaves the cache empty.
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Subject", ActiveXInvokeKind.PropertyGet);
                }
                if ((this.mTool == null) && (this.ocx.Subject != null))
                {
                    this.mTool = (Cog2DSymbolVerifyTool)CogInteropMarshal.GetObjectForInteropInterface(this.ocx.Subject);
                }
                return this.mTool;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("Subject", ActiveXInvokeKind.PropertySet);
                }
                // Loading the cache here makes the reference test compare against the control's
                // real current subject.
                if ((this.mTool == null) && (this.ocx.Subject != null))
                {
                    this.mTool = (Cog2DSymbolVerifyTool)CogInteropMarshal.GetObjectForInteropInterface(this.ocx.Subject);
                }
                // Writing back the instance already held raises nothing and leaves the control
                // alone.
                if (!object.ReferenceEquals(this.mTool, value))
                {
                    // SubjectChanging and SubjectChanged receive the same ChangePending argument
                    // object with the old and new tool.
                    CogEditControlBase.CogSubjectChangeEventArgs e = new CogEditControlBase.CogSubjectChangeEventArgs(CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.CogSubjectChange_ChangePending, this.mTool, value);
                    // Handlers run while Subject still returns the old tool, because the cache and
                    // the control change only afterwards.
                    this.OnSubjectChanging(e);
                    this.mTool = value;
                    // The control is given the new tool's interop interface; SubjectChanged fires
                    // once both the cache and the control are updated.
                    this.ocx.Subject = (Cognex.VisionPro.Interop.Cog2DSymbolVerifyTool)CogInteropMarshal.GetInteropInterfaceForObject(this.mTool);
                    this.OnSubjectChanged(e);
                }
            }
        }

        public event EventHandler SubjectChanging
        {
            // Synchronized takes a lock on this instance around each add and remove of the
            // delegate field.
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
        /// Invokes with this as sender; it does nothing when no handler is attached.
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
        /// Reloads the cache from the control's own subject. reset true gives the Reset trigger,
        /// and false gives ChangedByControl. Old subject is the cached wrapper, new subject is a
        /// wrapper of ocx.Subject. SubjectChanging runs before mTool is replaced with e.NewSubject,
        /// and SubjectChanged runs after.
        /// </summary>
        protected virtual void OnSubjectChangedByOcx(bool reset)
        {
            CogEditControlBase.CogSubjectChangeEventArgs e = new CogEditControlBase.CogSubjectChangeEventArgs(reset ? CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.CogSubjectChange_Reset : CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.CogSubjectChange_ChangedByControl, this.mTool, CogInteropMarshal.GetObjectForInteropInterface(this.ocx.Subject));
            this.OnSubjectChanging(e);
            this.mTool = (Cog2DSymbolVerifyTool)e.NewSubject;
            this.OnSubjectChanged(e);
        }

        /// <summary>
        /// Equivalent to the &lt;control&gt;_<see cref="E:Cognex.VisionPro.TwoDSymbol.Cog2DSymbolVerifyEdit.Resize" /> event, for use with the .NET Designer.Code. 
        /// Occurs when the Cog2DSymbolVerifyEdit is resized.
        /// </summary>
        public event EventHandler Resize
        {
            // Backed by its own field and hiding Control.Resize, so handlers added through this
            // type are invoked only by RaiseOnResizeEvent.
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
        /// Keeps the caller's sender rather than using this.
        /// </summary>
        internal void RaiseOnResizeEvent(object sender, EventArgs e)
        {
            if (this.ResizeEvent != null)
            {
                this.ResizeEvent(sender, e);
            }
        }

        /// <summary>
        /// Forwards only to the ActiveX control and skips base.Refresh, so it throws rather than
        /// repainting when no control is attached.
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
