/*
 * Wraps an ActiveX edit control as a Windows Forms control through AxHost. Each public property
 * and Refresh forwards to the typed COM interface held in ocx, and throws
 * InvalidActiveXStateException while that interface is not attached. Subject caches a managed
 * CogImageFileTool in mTool, converting it to and from its interop interface and raising
 * SubjectChanging before and SubjectChanged after each swap. AxHost calls AttachInterfaces to
 * obtain ocx and hook the edit-frame sink, CreateSink to connect the event multicaster, and
 * DetachSink to release both.
 */
using System; 
using System.Reflection; 
using System.ComponentModel; 
using System.Drawing; 
using System.Drawing.Design; 
using System.Windows.Forms; 
using System.Runtime.InteropServices; 
using Cognex.VisionPro; 
using Cognex.VisionPro.Implementation; 
using Cognex.VisionPro.Implementation.Internal; 
using Cognex.VisionPro.ImageFile;
namespace Cognex.VisionPro.ImageFile { 

[
    DesignTimeVisible(true)
]
[
    ToolboxItem(true)
]
[
    Obsolete("This class is obsolete.  Please use CogImageFileEditV2 instead.")
]
[
    DefaultEvent("Resize")
]
[AxHost.ClsidAttribute("{52e0f82c-cd4e-4012-9931-5dc546b07834}")]
[ToolboxBitmap(typeof(Cognex.VisionPro.ImageFile.CogImageFileEdit))]
public class CogImageFileEdit : AxHost {
    /// <summary>
    /// The CLSID string passed to the AxHost base constructor matches the ClsidAttribute on the
    /// class; AxHost uses it to create the underlying ActiveX control.
    /// </summary>
    public CogImageFileEdit() : base("52e0f82c-cd4e-4012-9931-5dc546b07834") {
    }
    /// <summary>
    /// Filled lazily from ocx.Subject on the first read or write of Subject, then kept in step by
    /// the setter and OnSubjectChangedByOcx; it stays null while the COM control has no subject.
    /// </summary>
    private CogImageFileTool mTool = null;
    [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(1745027078)
    ]
    public virtual object EditFrame { 

        get {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("EditFrame", AxHost.ActiveXInvokeKind.PropertyGet);
            }
            // Returns the raw COM edit frame object with no managed wrapping.
            return ocx.EditFrame;
        }
    }

    /// <summary>
    /// Created in AttachInterfaces once ocx is available and disposed in DetachSink.
    /// </summary>
    private Cognex.VisionPro.Implementation.Internal.CogToolEditFrameSink mEditFrameSink = null;

    [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DispId(1745027077)
    ]
    public virtual CogImageFileTool Subject { 

        get {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("Subject", AxHost.ActiveXInvokeKind.PropertyGet);
            }
            // Converts only while the cache is empty, so a subject changed later on the COM side
            // shows up here only through OnSubjectChangedByOcx.
            if (mTool == null && ocx.Subject != null) {
                mTool = (CogImageFileTool)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
            }
            return mTool;
        }
        set {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("Subject", AxHost.ActiveXInvokeKind.PropertySet);
            }
        
            // The cache is filled before the comparison so the event arguments carry the current
            // tool as the old subject instead of null.
            if (mTool == null && ocx.Subject != null) {
                mTool = (CogImageFileTool)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
            }
            // Reference comparison: assigning the instance already held does nothing and raises
            // neither event.
            if (!object.ReferenceEquals(mTool, value)) {
                Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs cogSubjectChangeEventArgs =
                    new Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs(Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.ClientSet, mTool, value);
                // Handlers run before either mTool or ocx.Subject changes; the COM side is then
                // updated from the new mTool, and SubjectChanged follows with the same arguments.
                OnSubjectChanging(cogSubjectChangeEventArgs);
                mTool = value;
                ocx.Subject = (Cognex.VisionPro.Interop.CogImageFileTool)Cognex.VisionPro.Implementation.CogInteropMarshal.GetInteropInterfaceForObject(mTool);
                OnSubjectChanged(cogSubjectChangeEventArgs);
            }
        }
    }
    public event EventHandler SubjectChanging;
    /// <summary>
    ///The SubjectChanged event is fired when the value of the Subject property
    ///has changed.  This can happen when the control itself changes the
    ///value of the Subject property or when the client sets the Subject
    ///property.  Handle the SubjectChanging event if the client can be
    ///setting the Subject property on this block and you need to do
    ///something prior to the change.
    ///</summary>
    public event EventHandler SubjectChanged;

    protected virtual void OnSubjectChanging(EventArgs e){
        // Copying the delegate to a local keeps the null check and the call on the same handler
        // list even if a handler unsubscribes in between.
        EventHandler handle = SubjectChanging;   
        if(handle != null)
            handle(this, e);
    }

    protected virtual void OnSubjectChanged(EventArgs e){
        // Same local-copy pattern as OnSubjectChanging.
        EventHandler handle = SubjectChanged;   
        if(handle != null)
            handle(this, e);
    }
    
    /// <summary>
    /// Handles a subject change that started on the COM side: reset selects the Reset trigger,
    /// otherwise Edit, and the new subject is read from ocx.Subject and converted to its managed
    /// form.
    /// </summary>
    protected virtual void OnSubjectChangedByOcx(bool reset) {
        Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs cogSubjectChangeEventArgs =
            new Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs(reset ? Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.Reset : Cognex.VisionPro.CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.Edit, mTool, (CogImageFileTool) Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject));
        OnSubjectChanging(cogSubjectChangeEventArgs);
        // mTool takes the new subject from the event arguments, between the two events, so
        // SubjectChanging handlers see the old cached value.
        mTool = (CogImageFileTool)cogSubjectChangeEventArgs.NewSubject;
        OnSubjectChanged(cogSubjectChangeEventArgs);
    
    }
    [
        ComAliasName("System.UInt32"),
        DefaultValue(unchecked((int)0x0000FF00)),
        Category("Behavior"),
        DispId(1745027075),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
    ]
    public virtual Color OutputHighLight { 
        get {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("OutputHighLight", AxHost.ActiveXInvokeKind.PropertyGet);
            }
            // The COM property holds an OLE color as an unsigned integer, so values pass through
            // AxHost's OLE color conversion in both directions.
            return GetColorFromOleColor(ocx.OutputHighLight);
        }
        set {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("OutputHighLight", AxHost.ActiveXInvokeKind.PropertySet);
            }
            ocx.OutputHighLight = GetOleColorFromColor(value);
        }
    }

    /// <summary>
    /// This color is overlaid on all selected shapes to help it stand out.
    /// </summary>
    [
        ComAliasName("System.UInt32"),
        DefaultValue(unchecked((int)0x00FF0000)),
        Category("Behavior"),
        DispId(1745027074),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
    ]
    public virtual Color SelectedHighLight { 
        get {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("SelectedHighLight", AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return GetColorFromOleColor(ocx.SelectedHighLight);
        }
        set {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("SelectedHighLight", AxHost.ActiveXInvokeKind.PropertySet);
            }
            ocx.SelectedHighLight = GetOleColorFromColor(value);
        }
    }

    [
        DefaultValue(5),
        Category("Behavior"),
        DispId(1745027073),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
    ]
    public virtual short LargeChange { 
        get {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("LargeChange", AxHost.ActiveXInvokeKind.PropertyGet);
            }
            // Passed straight through to the COM control with no range check here.
            return ocx.LargeChange;
        }
        set {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("LargeChange", AxHost.ActiveXInvokeKind.PropertySet);
            }
            ocx.LargeChange = value;
        }
    }

    [
        DefaultValue(true),
        DispId(1745027073),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
    ]
    public virtual bool AutoCreateTool { 
        get {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("AutoCreateTool", AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return ocx.AutoCreateTool;
        }
        set {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("AutoCreateTool", AxHost.ActiveXInvokeKind.PropertySet);
            }
            ocx.AutoCreateTool = value;
        }
    }

    [
        Browsable(false),
        DispId(1745027072),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
    ]
    public virtual object CogControls { 
        get {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("CogControls", AxHost.ActiveXInvokeKind.PropertyGet);
            }
            // This is the COM control's own Controls collection, distinct from the Windows Forms
            // Controls collection inherited from Control.
            return ocx.Controls;
        }
    }

    /// <summary>
    /// Hides Control.Resize with new, so handlers added through this class fire only when
    /// RaiseOnResizeEvent is called; handlers added through a Control-typed reference go to the
    /// base event instead.
    /// </summary>
    public new event EventHandler Resize;
    /// <summary>
    /// Forwards to the COM control's Refresh instead of calling the base Control.Refresh.
    /// </summary>
    public override void Refresh() {
        if (ocx == null) {
            throw new AxHost.InvalidActiveXStateException("CtlRefresh", AxHost.ActiveXInvokeKind.MethodInvoke);
        }
        ocx.Refresh();
    }
    
    /// <summary>
    /// Null until AttachInterfaces succeeds; every public member checks it before touching the COM
    /// control.
    /// </summary>
    private Cognex.VisionPro.Interop.CogImageFileEdit ocx = null;

    private CogImageFileEditEventMulticaster eventMulticaster = null;

    private AxHost.ConnectionPointCookie cookie;

    protected override void CreateSink() {
        try {
            // The multicaster gets this wrapper so it can call back into it, and the cookie
            // connects it to the control's event interface.
            eventMulticaster = new CogImageFileEditEventMulticaster(this);
            cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(Cognex.VisionPro.Interop.__CogImageFileEdit));
        }
        catch (System.Exception ) {
        }
    }

    protected override void DetachSink() {
        try {
            // If the sink was never created, there is nothing to dispose and the cookie is still
            // disconnected below.
            if (mEditFrameSink != null)
                mEditFrameSink.Dispose();
            mEditFrameSink = null;
            
            // Runs after the frame sink is released; an exception here, including one from a
            // cookie never created, is swallowed.
            cookie.Disconnect();
        }
        catch (System.Exception ) {
        }
    }

    protected override void AttachInterfaces() {
        try {
            // GetOcx returns the hosted COM object, cast here to its typed interface.
            ocx = (Cognex.VisionPro.Interop.CogImageFileEdit)GetOcx();

            if (ocx != null) {
                // Connect our CogToolEditFrameSink to the ActiveX control
                // so that everytime the control raises events through the CogToolEditFrameSinkHelper,
                // those events are dispatched to this managed control wrapper.
                ocx.EditFrame.GetType().InvokeMember("CreatedByDotNet", BindingFlags.SetProperty | BindingFlags.Public | BindingFlags.Instance,
                    null, ocx.EditFrame, new object[]{true});
                mEditFrameSink = new Cognex.VisionPro.Implementation.Internal.CogToolEditFrameSink(ocx.EditFrame, this);
            }
        }
        catch (System.Exception ) {
        }
    }
    /// <summary>
    /// Passes the sender and arguments through unchanged to the hiding Resize event.
    /// </summary>
    internal void RaiseOnResizeEvent(object sender, EventArgs e) {
        if (Resize != null)
        {
            Resize(sender, e);
        }
    }

}

}
