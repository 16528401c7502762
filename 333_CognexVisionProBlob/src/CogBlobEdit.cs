/*
 * Hosts a COM blob-edit control inside a Windows Forms control through AxHost, and exposes its
 * subject tool, edit frame and refresh call to .NET code. AttachInterfaces fetches the COM object
 * into ocx, and every public member first checks that ocx is set. CreateSink and DetachSink
 * connect and release the COM event connection and the edit-frame sink. The Subject property keeps
 * a cached .NET wrapper of the COM tool in mTool and raises SubjectChanging and SubjectChanged
 * around each replacement.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Blob;

namespace Cognex.VisionPro.Blob
{
[DefaultEvent("Resize")]
[DesignTimeVisible(true), ToolboxItem(true), ToolboxBitmap(typeof(CogBlobEdit))]
[AxHost.Clsid("{e09446e6-4a2e-11d5-bf9c-006008be1019}")]
[Obsolete("This class is obsolete.  Please use CogBlobEditV2 instead.")]
#pragma warning disable CS0618
public class CogBlobEdit : AxHost
{
    /// <summary>
    /// Cached .NET form of the COM subject; it is filled lazily from ocx.Subject and replaced by
    /// the Subject setter or by OnSubjectChangedByOcx.
    /// </summary>
    private CogBlobTool mTool;
    private Cognex.VisionPro.Implementation.Internal.CogToolEditFrameSink mEditFrameSink;
    /// <summary>
    /// The COM control object, set only by AttachInterfaces; while it is null every member throws
    /// InvalidActiveXStateException.
    /// </summary>
    private Cognex.VisionPro.Interop.CogBlobEdit ocx;
    private CogBlobEditEventMulticaster eventMulticaster;
    private AxHost.ConnectionPointCookie cookie;
    public CogBlobEdit() : base("e09446e6-4a2e-11d5-bf9c-006008be1019")
    {
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false), DispId(1745027074)]
    public virtual CogBlobTool Subject
    {
        get
        {
            if (ocx == null) throw new AxHost.InvalidActiveXStateException("Subject", AxHost.ActiveXInvokeKind.PropertyGet);
            // The .NET wrapper is built only once, on first read after the COM side has a subject,
            // so repeated reads return the same object.
            if (mTool == null && ocx.Subject != null)
                mTool = (CogBlobTool)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
            return mTool;
        }
        set
        {
            if (ocx == null) throw new AxHost.InvalidActiveXStateException("Subject", AxHost.ActiveXInvokeKind.PropertySet);
            // The cache is filled here too, so the reference check below compares against the
            // current COM subject and not against a stale null.
            if (mTool == null && ocx.Subject != null)
                mTool = (CogBlobTool)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
            // Assigning the tool that is already held raises no events and leaves the COM side
            // untouched.
            if (!object.ReferenceEquals(mTool, value))
            {
                // The event arguments carry trigger 0, the old tool and the new tool, and the same
                // instance goes to both the Changing and Changed events.
                CogEditControlBase.CogSubjectChangeEventArgs subjectChangeEventArgs = new CogEditControlBase.CogSubjectChangeEventArgs(0, mTool, value);
                OnSubjectChanging(subjectChangeEventArgs);
                mTool = value;
                // The COM control is updated only after the Changing handlers have run, and the
                // Changed event fires only after it holds the new tool.
                ocx.Subject = (Cognex.VisionPro.Interop.CogBlobTool)Cognex.VisionPro.Implementation.CogInteropMarshal.GetInteropInterfaceForObject(mTool);
                OnSubjectChanged(subjectChangeEventArgs);
            }
        }
    }

    public event EventHandler SubjectChanging;

    public event EventHandler SubjectChanged;

    protected virtual void OnSubjectChanging(EventArgs e)
    {
        if (SubjectChanging != null)
        {
            SubjectChanging(this, e);
        }
    }

    protected virtual void OnSubjectChanged(EventArgs e)
    {
        if (SubjectChanged != null)
        {
            SubjectChanged(this, e);
        }
    }

    protected virtual void OnSubjectChangedByOcx(bool reset)
    {
        // Chosen for a subject replaced on the COM side: reset true gives ConstructionRequested
        // and false gives SubjectCreated, and the new subject is read from ocx.Subject.
        CogEditControlBase.CogSubjectChangeEventArgs subjectChangeEventArgs = new CogEditControlBase.CogSubjectChangeEventArgs(reset ? CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.ConstructionRequested : CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.SubjectCreated, mTool, Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject));
        OnSubjectChanging(subjectChangeEventArgs);
        // The cache takes NewSubject from the event arguments after the Changing handlers have
        // run, rather than reading ocx.Subject again.
        mTool = (CogBlobTool)subjectChangeEventArgs.NewSubject;
        OnSubjectChanged(subjectChangeEventArgs);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false), DispId(1745027073)]
    public virtual object EditFrame
    {
        get
        {
            if (ocx == null) throw new AxHost.InvalidActiveXStateException("EditFrame", AxHost.ActiveXInvokeKind.PropertyGet);
            return ocx.EditFrame;
        }
    }

    [DefaultValue(true), DispId(1745027072), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool AutoCreateTool
    {
        get
        {
            if (ocx == null) throw new AxHost.InvalidActiveXStateException("AutoCreateTool", AxHost.ActiveXInvokeKind.PropertyGet);
            return ocx.AutoCreateTool;
        }
        set
        {
            if (ocx == null) throw new AxHost.InvalidActiveXStateException("AutoCreateTool", AxHost.ActiveXInvokeKind.PropertySet);
            ocx.AutoCreateTool = value;
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false), DispId(1745027088)]
    public virtual object CogControls
    {
        get
        {
            if (ocx == null) throw new AxHost.InvalidActiveXStateException("CtlControls", AxHost.ActiveXInvokeKind.PropertyGet);
            // Returns the COM control's own Controls collection, which is separate from the
            // Windows Forms Controls of this host.
            return ocx.Controls;
        }
    }

    ///////////////////////////////////////////////////////////////////////////
    // <summary>
    // Fires when the control resizes.
    // </summary>
    public event EventHandler Resize;

    ///////////////////////////////////////////////////////////////////////////
    // <summary>
    // Forces the control to invalidate its client area and immediately redraw itself and any child controls.
    // </summary>
    public override void Refresh()
    {
        if (ocx == null) throw new AxHost.InvalidActiveXStateException("CtlRefresh", AxHost.ActiveXInvokeKind.MethodInvoke);
        // Refresh goes to the COM control instead of the base Control implementation.
        ocx.Refresh();
    }

    protected override void CreateSink()
    {
        try
        {
            eventMulticaster = new CogBlobEditEventMulticaster(this);
            // Connects the multicaster to the COM event interface; the cookie is kept so
            // DetachSink can disconnect it. Any failure is swallowed, which leaves cookie unset.
            cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(global::Cognex.VisionPro.Interop.__CogBlobEdit));
        }
        catch (Exception)
        {
        }
    }

    protected override void DetachSink()
    {
        try
        {
            // The edit-frame sink is disposed before the event connection is cut; any exception,
            // including a missing cookie, is swallowed.
            if (mEditFrameSink != null)
                mEditFrameSink.Dispose();
            mEditFrameSink = null;
            cookie.Disconnect();
        }
        catch (Exception)
        {
        }
    }

    protected override void AttachInterfaces()
    {
        try
        {
            ocx = (Cognex.VisionPro.Interop.CogBlobEdit)GetOcx();

            if (ocx != null)
            {
                // The edit frame's CreatedByDotNet property is set to true by reflection on its
                // runtime type, before the sink is attached to that frame.
                Type type = ocx.EditFrame.GetType();
                type.InvokeMember("CreatedByDotNet", System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, ocx.EditFrame, new object[] { true });
                mEditFrameSink = new Cognex.VisionPro.Implementation.Internal.CogToolEditFrameSink(ocx.EditFrame, this);
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Raises Resize with the sender passed in unchanged, not with this control.
    /// </summary>
    internal void RaiseOnResizeEvent(object sender, EventArgs e)
    {
        if (Resize != null)
        {
            Resize(sender, e);
        }
    }
}
}
#pragma warning restore CS0618
