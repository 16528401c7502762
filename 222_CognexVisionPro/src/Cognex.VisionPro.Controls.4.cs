using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro
{
  /// <summary>
  /// <b>CogCircleEdit</b> provides a control to 
  /// design a <b>CogCircle</b> interactively 
  /// by dragging its endpoints with the mouse.
  /// </summary>
#pragma warning disable 0618
  [Obsolete("This class is obsolete.  Please use CogCircleEditV2 instead.")]
  [AxHost.ClsidAttribute("{b499cd4f-a145-11d4-bd42-0050da5d0a21}")]
#pragma warning restore 0618
  [ToolboxItem(true)]
  [ToolboxBitmap(typeof(CogCircleEdit), "Bitmaps.CogCircleEdit.bmp")]
  [DefaultEvent("Changed")]
  [DesignTimeVisible(true)]
  public class CogCircleEdit : AxHost
  {
    /// <summary>
    /// The circle being edited.
    /// </summary>
    private CogCircle                         mSubject;
    /// <summary>
    /// The underlying ActiveX control
    /// </summary>
    private Cognex.VisionPro.Interop.CogCircleEdit             ocx;
    /// <summary>
    /// The image associated with the inspection.
    /// </summary>
    private ICogImage                       mImage;
    /// <summary>
    /// event mulaticaster associated with the ActiveX control for 
    /// eventHandlers
    /// </summary>
    private CogCircleEditEventMulticaster eventMulticaster;
    /// <summary>
    /// Connection poin cookie of this COM objec
    /// </summary>
    private AxHost.ConnectionPointCookie cookie;
    /// <summary> 
    /// Occurs whenever a change is made to the Subject.
    /// </summary>
    private EventHandler                    mChanged;
    
    /// <summary>
    /// Initializes the CogCircleEdit class.
    /// </summary>
    public CogCircleEdit() : base("b499cd4f-a145-11d4-bd42-0050da5d0a21")
    {

    }
    
    /// <summary>
    /// If set to true, prevents changes to the Subject.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DispId(1745027078)]
    public virtual bool ReadOnly
    {
      get
      {
        // The ActiveX control exists only after the handle is created, so every member throws
        // until then instead of calling through a null reference.
        if(ocx == null)
        {
          throw new InvalidActiveXStateException("ReadOnly",AxHost.ActiveXInvokeKind.PropertyGet);
        }
        return ((Cognex.VisionPro.Interop._CogCircleEdit)ocx).ReadOnly;
      }
      set
      {
        if(ocx == null)
        {
          throw new InvalidActiveXStateException("ReadOnly",AxHost.ActiveXInvokeKind.PropertySet);
        }
        ((Cognex.VisionPro.Interop._CogCircleEdit)ocx).ReadOnly = value;
      }
    }
    
    /// <summary>
    /// Hides the name of the selected space when it is rendered.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DispId(1745027077)]
    public virtual bool HideSelectedSpaceName
    {
      get
      {
        if(ocx == null)
        {
          throw new InvalidActiveXStateException("HideSelectedSpaceName",AxHost.ActiveXInvokeKind.PropertyGet);
        }
        return ((Cognex.VisionPro.Interop._CogCircleEdit)ocx).HideSelectedSpaceName;
      }
      set
      {
        if(ocx == null)
        {
          throw new InvalidActiveXStateException("HideSelectedSpaceName",AxHost.ActiveXInvokeKind.PropertySet);
        }
        ((Cognex.VisionPro.Interop._CogCircleEdit)ocx).HideSelectedSpaceName = value;
      }
    }

    /// <summary>
    /// Hides the image space box when it is rendered.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DispId(1745027076)]
    public virtual bool HideFitInImage
    {
      get
      {
        if(ocx == null)
        {
          throw new InvalidActiveXStateException("HideFitInImage",AxHost.ActiveXInvokeKind.PropertyGet);
        }
        return ((Cognex.VisionPro.Interop._CogCircleEdit)ocx).HideFitInImage;
      }
      set
      {
        if(ocx == null)
        {
          throw new InvalidActiveXStateException("HideFitInImage",AxHost.ActiveXInvokeKind.PropertySet);
        }
        ((Cognex.VisionPro.Interop._CogCircleEdit)ocx).HideFitInImage = value;
      }
    }

    /// <summary>
    /// Shows ToolTips for the node handles..
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DispId(1745027075)]
    public virtual bool ShowToolTips
    {
      get
      {
        if(ocx == null)
        {
          throw new InvalidActiveXStateException("ShowToolTips",AxHost.ActiveXInvokeKind.PropertyGet);
        }
        return ((Cognex.VisionPro.Interop._CogCircleEdit)ocx).ShowToolTips;
      }
      set
      {
        if(ocx == null)
        {
          throw new InvalidActiveXStateException("ShowToolTips",AxHost.ActiveXInvokeKind.PropertySet);
        }
        ((Cognex.VisionPro.Interop._CogCircleEdit)ocx).ShowToolTips = value;
      }
    }
    
    /// <summary>
    /// The CogCircle object being edited by the user interactively.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DispId(1745027074)]
    [Browsable(false)]
    public virtual CogCircle Subject 
    { 
      get
      {
        if(ocx == null)
        {
          throw new InvalidActiveXStateException("Subject",AxHost.ActiveXInvokeKind.PropertyGet);
        }
        // Both checks are needed: an existing managed copy wins, and a null Subject on the control
        // leaves the getter returning null without calling the marshaller.
        if(mSubject == null &&
            ((Cognex.VisionPro.Interop._CogCircleEdit)ocx).Subject != null)
        {
          // Only the first read after the managed copy is cleared goes to the ActiveX control. The
          // wrapper it returns is kept, so later reads return that same object and not whatever
          // the control may now hold.
          mSubject = (CogCircle)CogInteropMarshal.GetObjectForInteropInterface(((Cognex.VisionPro.Interop._CogCircleEdit)ocx).Subject);
        }
        return mSubject;
      }
      set
      {
        if(ocx == null)
        {
          throw new InvalidActiveXStateException("Subject",AxHost.ActiveXInvokeKind.PropertySet);
        }
        // The managed object is stored before the control is updated, so the getter returns
        // exactly the instance the caller passed in. Setting null also clears the cached copy, so
        // the next read goes back to the control.
        mSubject = (CogCircle)value;
        // A null Subject goes to the control as null instead of passing through the marshaller.
        if(value == null)
        {
          ((Cognex.VisionPro.Interop._CogCircleEdit)ocx).Subject = null;
        }
        else
        {
          ((Cognex.VisionPro.Interop._CogCircleEdit)ocx).Subject = (Cognex.VisionPro.Interop.CogCircle)CogInteropMarshal.GetInteropInterfaceForObject(mSubject);
        }
      }
    }

    /// <summary>
    /// The image associated with the inspection.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [DispId(1745027073)]
    public virtual ICogImage Image 
    { 
      get
      {
        if(ocx == null)
        {
          throw new InvalidActiveXStateException("Image",AxHost.ActiveXInvokeKind.PropertyGet);
        }
        // This returns the last managed image passed to the setter. The control is never asked, so
        // the returned image is the caller's own object rather than a marshalled copy.
        return mImage;
      }
      set
      {
        if(ocx == null)
        {
          throw new InvalidActiveXStateException("Image",AxHost.ActiveXInvokeKind.PropertySet);
        }
        // The image is stored before the control is updated. If the control rejects it, the getter
        // still returns this value even though the setter threw.
        mImage = value;
        try
        {
          ((Cognex.VisionPro.Interop._CogCircleEdit)ocx).Image = (Cognex.VisionPro.Interop.ICogImage)CogInteropMarshal.GetInteropInterfaceForObject(value);
        }
        catch(System.Exception e)
        {
          // COM failures are converted back into managed exceptions, so callers see the library's
          // own exception types instead of raw interop errors.
          throw CogInteropMarshal.GetExceptionForInteropException(e);
        }
      }
    }
    
    /// <summary>
    /// This property is for internal use only.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DispId(1745027072)]
    [Browsable(false)]
    public virtual object CogControls
    { 
      get
      {
        if(ocx == null)
        {
          throw new InvalidActiveXStateException("CogControls",AxHost.ActiveXInvokeKind.PropertyGet);
        }
        // The value comes straight from the control with no marshalling into a managed type.
        return ((Cognex.VisionPro.Interop._CogCircleEdit)ocx).Controls;
      }
    }

    /// <summary>
    /// Occurs whenever a change is made to the Subject.
    /// </summary>
    public event EventHandler Changed
    {
      // Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls cannot
      // lose a handler while the delegate is being rebuilt.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        // Combine with a null list yields the handler alone. Adding the same handler twice makes
        // it run twice per change.
        mChanged = (EventHandler)Delegate.Combine(mChanged, value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        // Remove takes out the last matching occurrence. Removing a handler that was never added
        // leaves the list unchanged.
        mChanged = (EventHandler)Delegate.Remove(mChanged, value);
      }
    }
	
    /// <summary>
    /// Forces the control to invalidate its client area and immediately 
    /// redraw itself.
    /// </summary>
    public override void Refresh()
    {
      // The base Refresh is not called, so the redraw happens entirely inside the ActiveX control.
      if(ocx == null)
      {
        throw new InvalidActiveXStateException("Refresh",AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      ((Cognex.VisionPro.Interop._CogCircleEdit)ocx).Refresh();
    }

    /// <summary>
    /// Exposes a boolean value that indicates if the edit marks are 
    /// visible
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DispId(1745027079)]
    [Browsable(false)]
    public bool ElectricIndicators
    {
      get
      {
        if(ocx == null)
        {
          throw new InvalidActiveXStateException("ElectricIndicators",
              AxHost.ActiveXInvokeKind.MethodInvoke);
        }
        return ((Cognex.VisionPro.Interop._CogCircleEdit)ocx).ElectricIndicators;
      }
    }
    
    /// <summary>
    /// Overrides AxHost.CreateSink
    /// </summary>
    protected override void CreateSink()
    {
      try
      {
        // The multicaster receives the control's COM events and forwards them to this host. The
        // cookie keeps that connection open until DetachSink disconnects it. If either step
        // throws, no events arrive and Changed never fires.
        eventMulticaster = new CogCircleEditEventMulticaster(this);
        cookie = new AxHost.ConnectionPointCookie(
                            ocx, 
                            eventMulticaster,
                            typeof(Cognex.VisionPro.Interop.__CogCircleEdit));
      }
      catch(System.Exception)
      {
      }
    }

    /// <summary>
    /// Overrides AxHost.DetachSink.
    /// </summary>
    protected override void DetachSink()
    {
      try
      {
        // Disconnecting releases the event connection made in CreateSink. Any exception here,
        // including a null cookie, is discarded.
        cookie.Disconnect();
      }
      catch(System.Exception)
      {
      }
    }

    /// <summary>
    /// Overrides AxHost.AttachInterfaces.
    /// </summary>
    protected override void AttachInterfaces()
    {
      try
      {
        // GetOcx returns the live COM object, but only once the ActiveX control has been created.
        // If the cast fails, ocx stays null, and every property and Refresh then throws
        // InvalidActiveXStateException.
        ocx = (Cognex.VisionPro.Interop.CogCircleEdit)this.GetOcx();
      }
      catch(System.Exception)
      {
      }
    }
    
    /// <summary>
    /// Expose the raise event method 
    /// </summary>
    internal void RaiseOnChange(object sender, EventArgs e) 
    {
      // With no subscribers the field is null, so this check is what keeps a change event from
      // throwing.
      if(mChanged != null)
      {
        mChanged(sender, e);
      }
    }
  }
  
  /// <summary>
  /// <b>CogRectangleAffineEdit</b> provides a control to 
  /// design a <b>CogRectangleAffine</b> interactively 
  /// by dragging its endpoints with the mouse
  /// </summary>
#pragma warning disable 0618
  [Obsolete("This class is obsolete.  Please use CogRectangleAffineEditV2 instead.")]
  [AxHost.ClsidAttribute("{b499cd52-a145-11d4-bd42-0050da5d0a21}")]
#pragma warning restore 0618
  [ToolboxItem(true)]
  [ToolboxBitmap(typeof(CogRectangleAffineEdit), "Bitmaps.CogRectangleAffineEdit.bmp")]
  [DefaultEvent("Changed")]
  [DesignTimeVisible(true)]
  public class CogRectangleAffineEdit : AxHost
  {
    /// <summary>
    /// The rectangle being edited.
    /// </summary>
    private CogRectangleAffine                  mSubject;
    /// <summary>
    /// The image associated with the inspection.
    /// </summary>
    private ICogImage                           mImage;
    /// <summary>
    /// The underlying ActiveX control
    /// </summary>
    private Cognex.VisionPro.Interop.CogRectangleAffineEdit       ocx;
    /// <summary>
    /// event mulaticaster associated with the ActiveX control for 
    /// eventHandlers
    /// </summary>
    private CogRectangleAffineEditEventMulticaster eventMulticaster;
    /// <summary>
    /// Connection poin cookie of this COM object
    /// </summary>
    private AxHost.ConnectionPointCookie          cookie;
    /// <summary> 
    /// Occurs whenever a change is made to the Subject.
    /// </summary>
    private EventHandler                          mChanged;
    
    /// <summary>
    /// Initializes the CogRectangleAffineEdit class.
    /// </summary>
    public CogRectangleAffineEdit() : base("b499cd52-a145-11d4-bd42-0050da5d0a21")
    {

    }
    
    /// <summary>
    /// If set to true, prevents changes to the Subject.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DispId(1745027078)]
    public virtual bool ReadOnly
    {
      get
      {
        // The ActiveX control exists only after the handle is created, so every member throws
        // until then instead of calling through a null reference.
        if(ocx == null)
        {
          throw new InvalidActiveXStateException("ReadOnly",AxHost.ActiveXInvokeKind.PropertyGet);
        }
        return ((Cognex.VisionPro.Interop._CogRectangleAffineEdit)ocx).ReadOnly;
      }
      set
      {
        if(ocx == null)
        {
          throw new InvalidActiveXStateException("ReadOnly",AxHost.ActiveXInvokeKind.PropertySet);
        }
        ((Cognex.VisionPro.Interop._CogRectangleAffineEdit)ocx).ReadOnly = value;
      }
    }
    
    /// <summary>
    /// Hides the name of the selected space when it is rendered.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DispId(1745027077)]
    public virtual bool HideSelectedSpaceName
    {
      get
      {
        if(ocx == null)
        {
          throw new InvalidActiveXStateException("HideSelectedSpaceName",AxHost.ActiveXInvokeKind.PropertyGet);
        }
        return ((Cognex.VisionPro.Interop._CogRectangleAffineEdit)ocx).HideSelectedSpaceName;
      }
      set
      {
        if(ocx == null)
        {
          throw new InvalidActiveXStateException("HideSelectedSpaceName",AxHost.ActiveXInvokeKind.PropertySet);
        }
        ((Cognex.VisionPro.Interop._CogRectangleAffineEdit)ocx).HideSelectedSpaceName = value;
      }
    }

    /// <summary>
    /// Hides the image space box when it is rendered.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DispId(1745027076)]
    public virtual bool HideFitInImage
    {
      get
      {
        if(ocx == null)
        {
          throw new InvalidActiveXStateException("HideFitInImage",AxHost.ActiveXInvokeKind.PropertyGet);
        }
        return ((Cognex.VisionPro.Interop._CogRectangleAffineEdit)ocx).HideFitInImage;
      }
      set
      {
        if(ocx == null)
        {
          throw new InvalidActiveXStateException("HideFitInImage",AxHost.ActiveXInvokeKind.PropertySet);
        }
        ((Cognex.VisionPro.Interop._CogRectangleAffineEdit)ocx).HideFitInImage = value;
      }
    }

    /// <summary>
    /// Shows ToolTips for the node handles..
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DispId(1745027075)]
    public virtual bool ShowToolTips
    {
      get
      {
        if(ocx == null)
        {
          throw new InvalidActiveXStateException("ShowToolTips",AxHost.ActiveXInvokeKind.PropertyGet);
        }
        return ((Cognex.VisionPro.Interop._CogRectangleAffineEdit)ocx).ShowToolTips;
      }
      set
      {
        if(ocx == null)
        {
          throw new InvalidActiveXStateException("ShowToolTips",AxHost.ActiveXInvokeKind.PropertySet);
        }
        ((Cognex.VisionPro.Interop._CogRectangleAffineEdit)ocx).ShowToolTips = value;
      }
    }
    
    /// <summary>
    /// The CogRectangleAffine object being edited by the user interactively.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DispId(1745027074)]
    [Browsable(false)]
    public virtual CogRectangleAffine Subject 
    { 
      get
      {
        if(ocx == null)
        {
          throw new InvalidActiveXStateException("Subject",AxHost.ActiveXInvokeKind.PropertyGet);
        }
        // Both checks are needed: an existing managed copy wins, and a null Subject on the control
        // leaves the getter returning null without calling the marshaller.
        if(mSubject == null &&
            ((Cognex.VisionPro.Interop._CogRectangleAffineEdit)ocx).Subject != null)
        {
          // Only the first read after the managed copy is cleared goes to the ActiveX control. The
          // wrapper it returns is kept, so later reads return that same object and not whatever
          // the control may now hold.
          mSubject = (CogRectangleAffine)CogInteropMarshal.GetObjectForInteropInterface(((Cognex.VisionPro.Interop._CogRectangleAffineEdit)ocx).Subject);
        }
        return mSubject;
      }
      set
      {
        if(ocx == null)
        {
          throw new InvalidActiveXStateException("Subject",AxHost.ActiveXInvokeKind.PropertySet);
        }
        // The managed object is stored before the control is updated, so the getter returns
        // exactly the instance the caller passed in. Setting null also clears the cached copy, so
        // the next read goes back to the control.
        mSubject = (CogRectangleAffine)value;
        // A null Subject goes to the control as null instead of passing through the marshaller.
        if(value == null)
        {
          ((Cognex.VisionPro.Interop._CogRectangleAffineEdit)ocx).Subject = null;
        }
        else
        {
          ((Cognex.VisionPro.Interop._CogRectangleAffineEdit)ocx).Subject = (Cognex.VisionPro.Interop.CogRectangleAffine)CogInteropMarshal.GetInteropInterfaceForObject(mSubject);
        }
      }
    }
    
    /// <summary>
    /// The image associated with the inspection.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [DispId(1745027073)]
    public virtual ICogImage Image 
    { 
      get
      {
        if(ocx == null)
        {
          throw new InvalidActiveXStateException("Image",AxHost.ActiveXInvokeKind.PropertyGet);
        }
        // This returns the last managed image passed to the setter. The control is never asked, so
        // the returned image is the caller's own object rather than a marshalled copy.
        return mImage;
      }
      set
      {
        if(ocx == null)
        {
          throw new InvalidActiveXStateException("Image",AxHost.ActiveXInvokeKind.PropertySet);
        }
        // The image is stored before the control is updated. If the control rejects it, the getter
        // still returns this value even though the setter threw.
        mImage = value;
        try
        {
          ((Cognex.VisionPro.Interop._CogRectangleAffineEdit)ocx).Image = (Cognex.VisionPro.Interop.ICogImage)CogInteropMarshal.GetInteropInterfaceForObject(value);
        }
        catch(System.Exception e)
        {
          // COM failures are converted back into managed exceptions, so callers see the library's
          // own exception types instead of raw interop errors.
          throw CogInteropMarshal.GetExceptionForInteropException(e);
        }
      }
    }
    
    /// <summary>
    /// This property is for internal use only.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DispId(1745027072)]
    [Browsable(false)]
    public virtual object CogControls
    { 
      get
      {
        if(ocx == null)
        {
          throw new InvalidActiveXStateException("CogControls",AxHost.ActiveXInvokeKind.PropertyGet);
        }
        // The value comes straight from the control with no marshalling into a managed type.
        return ((Cognex.VisionPro.Interop._CogRectangleAffineEdit)ocx).Controls;
      }
    }
    
    /// <summary>
    /// Occurs whenever a change is made to the Subject.
    /// </summary>
    public event EventHandler Changed
    {
      // Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls cannot
      // lose a handler while the delegate is being rebuilt.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        // Combine with a null list yields the handler alone. Adding the same handler twice makes
        // it run twice per change.
        mChanged = (EventHandler)Delegate.Combine(mChanged, value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        // Remove takes out the last matching occurrence. Removing a handler that was never added
        // leaves the list unchanged.
        mChanged = (EventHandler)Delegate.Remove(mChanged, value);
      }
    }
	
    /// <summary>
    /// Forces the control to invalidate its client area and immediately 
    /// redraw itself.
    /// </summary>
    public override void Refresh()
    {
      // The base Refresh is not called, so the redraw happens entirely inside the ActiveX control.
      if(ocx == null)
      {
        throw new InvalidActiveXStateException("Refresh",AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      ((Cognex.VisionPro.Interop._CogRectangleAffineEdit)ocx).Refresh();
    }

    /// <summary>
    /// Exposes a boolean value that indicates if the edit marks are 
    /// visible
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DispId(1745027079)]
    [Browsable(false)]
    public bool ElectricIndicators
    {
      get
      {
        if(ocx == null)
        {
          throw new InvalidActiveXStateException("ElectricIndicators",
              AxHost.ActiveXInvokeKind.MethodInvoke);
        }
        return ((Cognex.VisionPro.Interop._CogRectangleAffineEdit)ocx).ElectricIndicators;
      }
    }
    
    /// <summary>
    /// Overrides AxHost.CreateSink
    /// </summary>
    protected override void CreateSink()
    {
      try
      {
        // The multicaster receives the control's COM events and forwards them to this host. The
        // cookie keeps that connection open until DetachSink disconnects it. If either step
        // throws, no events arrive and Changed never fires.
        eventMulticaster = new CogRectangleAffineEditEventMulticaster(this);
        cookie = new AxHost.ConnectionPointCookie(
                            ocx, 
                            eventMulticaster,
                            typeof(Cognex.VisionPro.Interop.__CogRectangleAffineEdit));
      }
      catch(System.Exception)
      {
      }
    }

    /// <summary>
    /// Overrides AxHost.DetachSink.
    /// </summary>
    protected override void DetachSink()
    {
      try
      {
        // Disconnecting releases the event connection made in CreateSink. Any exception here,
        // including a null cookie, is discarded.
        cookie.Disconnect();
      }
      catch(System.Exception)
      {
      }
    }

    /// <summary>
    /// Overrides AxHost.AttachInterfaces.
    /// </summary>
    protected override void AttachInterfaces()
    {
      try
      {
        // GetOcx returns the live COM object, but only once the ActiveX control has been created.
        // If the cast fails, ocx stays null, and every property and Refresh then throws
        // InvalidActiveXStateException.
        ocx = (Cognex.VisionPro.Interop.CogRectangleAffineEdit)this.GetOcx();
      }
      catch(System.Exception)
      {
      }
    }
    
    /// <summary>
    /// Expose the raise event method 
    /// </summary>
    internal void RaiseOnChange(object sender, EventArgs e) 
    {
      // With no subscribers the field is null, so this check is what keeps a change event from
      // throwing.
      if(mChanged != null)
      {
        mChanged(sender, e);
      }
    }
  }
}
