/*
 * Wraps three ActiveX editing controls as Windows Forms AxHost controls: a line-fit tool editor,
 * an image mask editor and an ellipse-fit tool editor. Each wrapper gets its typed COM interface
 * in AttachInterfaces and stores it in its ocx field. It connects an event multicaster in
 * CreateSink and disconnects it in DetachSink. Properties and methods are forwarded to ocx, with
 * managed objects and enums converted to interop types through CogInteropMarshal or plain casts.
 * The two fit-tool editors also cache their managed tool, raise SubjectChanging and SubjectChanged
 * around each change of it, and mark their edit frame as hosted from .NET.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using System.Resources;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Cognex.VisionPro.Interop ;

namespace Cognex.VisionPro
{
    /// <summary>
    /// Hosts the line-fit editing ActiveX control. Every public member except the events needs ocx
    /// to be set by AttachInterfaces; if ocx is still null, the member throws
    /// InvalidActiveXStateException naming itself and the access kind.
    /// </summary>
    [AxHost.ClsidAttribute("{bc3fb3a9-d86c-4718-b28f-5e2d48057263}"), DefaultEvent("Resize"), ToolboxBitmap(typeof(CogFitLineEdit), "Bitmaps.CogFitLineEdit.bmp"), DesignTimeVisible(true), ToolboxItem(true), Obsolete("This class is obsolete.  Please use CogFitLineEditV2 instead.")]
  public class CogFitLineEdit : AxHost
  {
    /// <summary>
    /// AxHost creates the ActiveX control from this class-id string, which must match the
    /// ClsidAttribute on the class.
    /// </summary>
    public CogFitLineEdit() : base("bc3fb3a9-d86c-4718-b28f-5e2d48057263")
    {
    }

    [DefaultValue(true) , DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DispId(0x68030002)]
    public virtual bool AutoCreateTool
    {
      get
        {
          // Getter and setter both go straight to the control, so this value is only as current as
          // the control's own state and nothing is cached here.
          if (this.ocx == null)
            throw new AxHost.InvalidActiveXStateException("AutoCreateTool", AxHost.ActiveXInvokeKind.PropertyGet);
        return this.ocx.AutoCreateTool;
        }
      set
        {
          if (this.ocx == null)
           throw new AxHost.InvalidActiveXStateException("AutoCreateTool", AxHost.ActiveXInvokeKind.PropertySet);
	    	ocx.AutoCreateTool = value;
        }
    }

    [DispId(0x68030001), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public virtual CogFitLineTool Subject
    {
      get
        {
	  		if(null == this.ocx)
            	throw new AxHost.InvalidActiveXStateException("Subject", AxHost.ActiveXInvokeKind.PropertyGet);
	  		// Lazy cache: the managed tool is built from the control's interop subject only while
	  		// mTool is null. Once filled, later reads return the cached object until the setter or
	  		// OnSubjectChangedByOcx replaces it.
	  		if((null == mTool) && (null != this.ocx.Subject))
        		mTool = (CogFitLineTool)CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
        return mTool;
        }
      set
        {
	  		if(null == this.ocx)
           throw new AxHost.InvalidActiveXStateException("Subject", AxHost.ActiveXInvokeKind.PropertySet);
	  		// The cache is filled before comparing, so a first assignment of the tool the control
	  		// already holds counts as no change and raises no events.
	  		if((null == mTool) && (null != this.ocx.Subject))
        		mTool = (CogFitLineTool)CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
        // The comparison is by reference, so assigning the same tool object again does nothing. A
        // different but equal tool still counts as a change.
        if(false == object.ReferenceEquals(mTool, value))
			{
				// The args carry the External trigger with the old and new tools. They are built
				// once and shared by both events, so handlers of either event see the same old and
				// new values.
				CogEditControlBase.CogSubjectChangeEventArgs cogSubjectChangeEventArgs = new CogEditControlBase.CogSubjectChangeEventArgs(
					CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.External,
					mTool,
					value);
				// Changing fires before mTool or the control is touched, so handlers still see the
				// old subject through this.Subject. The cache is updated before the control so
				// that mTool and the control's subject match by the time Changed fires.
				OnSubjectChanging(cogSubjectChangeEventArgs);
				mTool = value;
	    	    	ocx.Subject = (Interop.CogFitLineTool)CogInteropMarshal.GetInteropInterfaceForObject(mTool);
				OnSubjectChanged(cogSubjectChangeEventArgs);
			}
        }
    }

	/// <summary>
	/// Declared as plain EventHandler, but the argument actually raised is a
	/// CogSubjectChangeEventArgs. Handlers cast to it to read the trigger and the old and new
	/// subjects.
	/// </summary>
	public event EventHandler SubjectChanging;
	public event EventHandler SubjectChanged;

    
	protected virtual void OnSubjectChanging(EventArgs e)
    {
		if(null != SubjectChanging)
			SubjectChanging(this, e);
    }
    
	protected virtual void OnSubjectChanged(EventArgs e)
    {
		if(null != SubjectChanged)
			SubjectChanged(this, e);
    }
    
	/// <summary>
	/// Brings the cache in line after the control itself has swapped its subject. The new subject
	/// is read from the control, not from mTool. A reset of true is reported as External; false is
	/// reported as TrainerTemplateChanged.
	/// </summary>
	protected virtual void OnSubjectChangedByOcx(bool reset)
    {
		CogEditControlBase.CogSubjectChangeEventArgs cogSubjectChangeEventArgs = new CogEditControlBase.CogSubjectChangeEventArgs(
			reset ? CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.External : CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.TrainerTemplateChanged,
			mTool,
			CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject));
		OnSubjectChanging(cogSubjectChangeEventArgs);
		// mTool is taken from the args' NewSubject after the Changing handlers have run, and is
		// cast to CogFitLineTool.
		mTool= (CogFitLineTool)cogSubjectChangeEventArgs.NewSubject;
		OnSubjectChanged(cogSubjectChangeEventArgs);
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68030000)]
    public virtual object EditFrame
    {
      get
        {
          if (this.ocx == null)
            throw new AxHost.InvalidActiveXStateException("EditFrame", AxHost.ActiveXInvokeKind.PropertyGet);
        return this.ocx.EditFrame;
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68030018), Browsable(false)]
    public virtual object CogControls
    {
      get
        {
          if (this.ocx == null)
            throw new AxHost.InvalidActiveXStateException("CtlControls", AxHost.ActiveXInvokeKind.PropertyGet);
        // Returns the control's own Controls collection as an untyped object; it is not the
        // Windows Forms Controls collection of this host.
        return this.ocx.Controls;
        }
    }

    /// <summary>
    /// This declaration hides the inherited Control.Resize event, so subscribers here receive only
    /// what RaiseOnResizeEvent forwards.
    /// </summary>
    public event EventHandler Resize;

    /// <summary>
    /// Only the ActiveX control is refreshed; base.Refresh is not called.
    /// </summary>
    public override void Refresh()
    {
      if (this.ocx == null)
        throw new AxHost.InvalidActiveXStateException("CtlRefresh", AxHost.ActiveXInvokeKind.MethodInvoke);
      ocx.Refresh();
    }

    protected override void CreateSink()
    {
      try
      {
        // The multicaster is handed this wrapper and connected to the control's event interface
        // through a connection-point cookie. This relies on ocx having been set by
        // AttachInterfaces first.
        eventMulticaster = new CogFitLineEditEventMulticaster(this);
        cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(Interop.__CogFitLineEdit));
      }
#pragma warning disable 168
      catch(Exception ex)
#pragma warning restore 168
      {
      }
    }

    protected override void DetachSink()
    {
      try
      {
      // The edit-frame sink is disposed and cleared before the cookie is disconnected, so it no
      // longer refers to this wrapper once events stop.
      if (mEditFrameSink != null)
        mEditFrameSink.Dispose();
     	mEditFrameSink = null;
        cookie.Disconnect();
      }
#pragma warning disable 168
      catch(Exception ex)
#pragma warning restore 168
      {
      }
    }

    protected override  void AttachInterfaces()
    {
      try
      {
        // If GetOcx or the cast fails, ocx stays null and every forwarded member later throws
        // InvalidActiveXStateException.
        ocx = (Interop.CogFitLineEdit)GetOcx();
	      if (((Interop._CogFitLineEdit)ocx != null))
		{
			System.Object editFrame;
			editFrame = ocx.EditFrame;
			// Sets the edit frame's CreatedByDotNet property to true by late binding. Reflection
			// InvokeMember with SetProperty on a COM object goes through IDispatch, so no typed
			// interface for the frame is needed.
			editFrame.GetType().InvokeMember("CreatedByDotNet", System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.SetProperty , null, ocx.EditFrame, new object[]{true});
			// The sink is built only once that flag is set, and it keeps both the edit frame and
			// this wrapper until DetachSink disposes it.
			mEditFrameSink = new CogToolEditFrameSink(ocx.EditFrame, this);
		}
      }
#pragma warning disable 168
	 catch (Exception e)
#pragma warning restore 168
	  {
	  }
    }

    /// <summary>
    /// Internal, so other types in the assembly can raise the hidden Resize event. It passes the
    /// caller's sender through unchanged rather than this.
    /// </summary>
    internal void RaiseOnResizeEvent(object sender, EventArgs e)
    {
      if (Resize != null)
        Resize(sender, e);
    }
    /// <summary>
    /// Cached managed form of the control's subject, read and written by Subject and
    /// OnSubjectChangedByOcx. It may lag the control if the control changes its subject without
    /// OnSubjectChangedByOcx being run.
    /// </summary>
    private CogFitLineTool mTool;
    private CogToolEditFrameSink mEditFrameSink;

    /// <summary>
    /// Null until AttachInterfaces succeeds; every null check in this class tests this field.
    /// </summary>
    private Cognex.VisionPro.Interop.CogFitLineEdit ocx = null;
    CogFitLineEditEventMulticaster eventMulticaster = null;
    AxHost.ConnectionPointCookie cookie = null;
  }

  /// <summary>
  /// Hosts the image mask editing ActiveX control. It has no cached subject and no edit frame, only
  /// forwarded properties and methods, and it follows the same null-ocx rule as the fit-tool
  /// editors.
  /// </summary>
  [ToolboxItem(true), DesignTimeVisible(true), ToolboxBitmap(typeof(CogImageMaskEdit), "Bitmaps.CogImageMaskEdit.bmp"), AxHost.ClsidAttribute("{fefbf764-b4a7-4242-8783-2ee3a3bdd60f}"), Obsolete("This class is obsolete.  Please use CogImageMaskEditV2 instead.")]
  public class CogImageMaskEdit : AxHost
  {
    public CogImageMaskEdit() : base("fefbf764-b4a7-4242-8783-2ee3a3bdd60f")
    {
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), DispId(0x68030003)]
    public virtual ICogImage Image
    {
      get
        {
          if (this.ocx == null)
            throw new AxHost.InvalidActiveXStateException("Image", AxHost.ActiveXInvokeKind.PropertyGet);
          try
          {
            // The interop image is wrapped as a managed ICogImage on every read. Any failure
            // during the call or the conversion is rethrown as the exception
            // GetExceptionForInteropException returns.
            return (ICogImage)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(this.ocx.Image);
          }
          catch (System.Exception exception4)
          {
            throw CogInteropMarshal.GetExceptionForInteropException(exception4);
          }
        }
      set
        {
          if (this.ocx == null)
            throw new AxHost.InvalidActiveXStateException("Image", AxHost.ActiveXInvokeKind.PropertySet);
          try
          {
            // The managed image is converted to its interop interface before it is assigned. The
            // cast to the interop ICogImage fails if the conversion yields another type, and that
            // failure is mapped like any control error.
            this.ocx.Image = (Cognex.VisionPro.Interop.ICogImage)Cognex.VisionPro.Implementation.CogInteropMarshal.GetInteropInterfaceForObject(value);
          }
          catch (System.Exception exception4)
          {
            throw CogInteropMarshal.GetExceptionForInteropException(exception4);
          }
        }
    }

    [DispId(0x68030002), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public virtual CogImage8Grey MaskImage
    {
      get
        {
          if (this.ocx == null)
            throw new AxHost.InvalidActiveXStateException("MaskImage", AxHost.ActiveXInvokeKind.PropertyGet);
          try
          {
            // Same conversion path as Image, but cast to CogImage8Grey, so a mask of any other
            // managed type makes the cast throw inside the try.
            return (CogImage8Grey)Cognex.VisionPro.Implementation.CogInteropMarshal.GetObjectForInteropInterface(this.ocx.MaskImage);
          }
          catch (System.Exception exception4)
          {
            throw CogInteropMarshal.GetExceptionForInteropException(exception4);
          }
        }
      set
        {
          if (this.ocx == null)
            throw new AxHost.InvalidActiveXStateException("MaskImage", AxHost.ActiveXInvokeKind.PropertySet);
          try
          {
            this.ocx.MaskImage = (Cognex.VisionPro.Interop.CogImage8Grey)Cognex.VisionPro.Implementation.CogInteropMarshal.GetInteropInterfaceForObject(value);
          }
          catch (System.Exception exception4)
          {
            throw CogInteropMarshal.GetExceptionForInteropException(exception4);
          }
        }
    }

    [DispId(0x68030001), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool ShowToolTips
    {
      get
        {
          if (this.ocx == null)
            throw new AxHost.InvalidActiveXStateException("ShowToolTips", AxHost.ActiveXInvokeKind.PropertyGet);
            return this.ocx.ShowToolTips;
        }
      set
        {
          if (this.ocx == null)
            throw new AxHost.InvalidActiveXStateException("ShowToolTips", AxHost.ActiveXInvokeKind.PropertySet);
            this.ocx.ShowToolTips = value;
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x68030000), Browsable(false)]
    public virtual object CogControls
    {
      get
        {
          if (this.ocx == null)
            throw new AxHost.InvalidActiveXStateException("CtlControls", AxHost.ActiveXInvokeKind.PropertyGet);
          return this.ocx.Controls;
        }
    }

    public virtual void ReplaceCustomColorToolTipText(ref System.Int16 indx, ref System.String toolTipText)
    {
      if (this.ocx == null)
        throw new AxHost.InvalidActiveXStateException("ReplaceCustomColorToolTipText", AxHost.ActiveXInvokeKind.MethodInvoke);
      ocx.ReplaceCustomColorToolTipText(ref indx, ref toolTipText);
    }

    public virtual void SetCustomColors(CogColorConstants[] colors, System.Byte[] pixels, System.String[] toolTips)
    {
      if (this.ocx == null)
        throw new AxHost.InvalidActiveXStateException("SetCustomColors", AxHost.ActiveXInvokeKind.MethodInvoke);
      try
      {
        // Managed and interop color enums are distinct types, so the array is copied element by
        // element by numeric value. For example, three colors give a new three-element interop
        // array in the same order.
        Cognex.VisionPro.Interop.CogColorConstants[] __colors = new Cognex.VisionPro.Interop.CogColorConstants[colors.Length];
        // A null colors array throws at colors.Length inside the try and so is passed through
        // GetExceptionForInteropException as well.
        for (int loop=0; loop<colors.Length; loop++)
          __colors[loop] = (Cognex.VisionPro.Interop.CogColorConstants)colors[loop];
        // Passed by ref, the control may replace pixels and toolTips, and the caller's arrays then
        // refer to the replacements. Changes to the converted color array are not copied back into
        // colors.
        ocx.SetCustomColors(ref __colors, ref pixels, ref toolTips);
      }
      catch (System.Exception exception4)
      {
        throw CogInteropMarshal.GetExceptionForInteropException(exception4);
      }
    }

    public virtual void GetCustomColors(ref CogColorConstants[] colors, ref System.Byte[] pixels, ref System.String[] toolTips)
    {
      if (this.ocx == null)
        throw new AxHost.InvalidActiveXStateException("GetCustomColors", AxHost.ActiveXInvokeKind.MethodInvoke);
      try
      {
        // The interop array is seeded with one default element only so that a valid array is
        // passed by ref. The control replaces it, and the output length follows whatever __colors
        // holds after the call.
        Cognex.VisionPro.Interop.CogColorConstants[] __colors=new Cognex.VisionPro.Interop.CogColorConstants[1];
        __colors[0] = new Cognex.VisionPro.Interop.CogColorConstants();
        ocx.GetCustomColors(ref __colors, ref pixels, ref toolTips);
        // colors is always reallocated, so any array the caller passed in is discarded, not
        // filled.
        colors = new CogColorConstants[__colors.Length];
        for (int loop=0; loop<colors.Length; loop++)
          colors[loop] = (CogColorConstants)__colors[loop];
      }
      catch (System.Exception exception4)
      {
        throw CogInteropMarshal.GetExceptionForInteropException(exception4);
      }
    }

    public virtual void SetXYOffsets(System.Int32 x, System.Int32 y)
    {
      if (this.ocx == null)
        throw new AxHost.InvalidActiveXStateException("SetXYOffsets", AxHost.ActiveXInvokeKind.MethodInvoke);
      try
      {
        ocx.SetXYOffsets(x, y);
      }
      catch (System.Exception exception4)
      {
        throw CogInteropMarshal.GetExceptionForInteropException(exception4);
      }
    }

    public virtual void GetXYOffsets(ref System.Int32 x, ref System.Int32 y)
    {
      if (this.ocx == null)
        throw new AxHost.InvalidActiveXStateException("GetXYOffsets", AxHost.ActiveXInvokeKind.MethodInvoke);
      ocx.GetXYOffsets(ref x, ref y);
    }

    /// <summary>
    /// Only index comes back to the caller by ref. The color and transparency are copied into
    /// interop locals, so any change the control makes to those two is not seen by the caller.
    /// </summary>
    public virtual void SetColorAndTransparencyMap(ref System.Byte index, ref CogColorConstants color, ref CogMaskGraphicTransparencyConstants transparency)
    {
      if (this.ocx == null)
        throw new AxHost.InvalidActiveXStateException("SetColorAndTransparencyMap", AxHost.ActiveXInvokeKind.MethodInvoke);
      try
      {
        Cognex.VisionPro.Interop.CogColorConstants __color = (Cognex.VisionPro.Interop.CogColorConstants)color;
        Cognex.VisionPro.Interop.CogMaskGraphicTransparencyConstants __transparency = (Cognex.VisionPro.Interop.CogMaskGraphicTransparencyConstants)transparency;
        ocx.SetColorAndTransparencyMap(ref index, ref __color, ref __transparency);
      }
      catch (System.Exception exception4)
      {
        throw CogInteropMarshal.GetExceptionForInteropException(exception4);
      }
    }

    public virtual void GetColorAndTransparencyMap(ref System.Byte index, ref CogColorConstants color, ref CogMaskGraphicTransparencyConstants transparency)
    {
      if (this.ocx == null)
        throw new AxHost.InvalidActiveXStateException("GetColorAndTransparencyMap", AxHost.ActiveXInvokeKind.MethodInvoke);
      try
      {
        // Both locals start at the enum's zero value. After the call they are cast back by number
        // into the caller's managed enums, and index is updated in place.
        Cognex.VisionPro.Interop.CogColorConstants __color = new Cognex.VisionPro.Interop.CogColorConstants();
        Cognex.VisionPro.Interop.CogMaskGraphicTransparencyConstants __transparency = new Cognex.VisionPro.Interop.CogMaskGraphicTransparencyConstants();
        ocx.GetColorAndTransparencyMap(ref index, ref __color, ref __transparency);
        color = (CogColorConstants)__color;
        transparency = (CogMaskGraphicTransparencyConstants)__transparency;
      }
      catch (System.Exception exception4)
      {
        throw CogInteropMarshal.GetExceptionForInteropException(exception4);
      }
    }
    protected override void CreateSink()
    {
      try
      {
        eventMulticaster = new CogImageMaskEditorEventMulticaster(this);
        // Connects the mask editor's multicaster in the same way as the fit-tool editors. There is
        // no edit-frame sink here, so DetachSink only disconnects the cookie.
        cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(Interop.__CogImageMaskEditor));
      }
#pragma warning disable 168
        catch(Exception ex)
#pragma warning restore 168
      {
      }
    }

    protected override void DetachSink()
    {
      try
      {
        cookie.Disconnect();
      }
#pragma warning disable 168
        catch(Exception ex)
#pragma warning restore 168
      {
      }
    }

    protected override  void AttachInterfaces()
    {
      try
      {
        // The cast alone sets ocx; if it fails, ocx stays null and later calls throw
        // InvalidActiveXStateException.
        ocx = (Interop.CogImageMaskEditor)GetOcx();
      }
#pragma warning disable 168
     	catch (Exception e)
#pragma warning restore 168
      {
      }
    }

    private Cognex.VisionPro.Interop.CogImageMaskEditor ocx = null;
    CogImageMaskEditorEventMulticaster eventMulticaster = null;
    AxHost.ConnectionPointCookie cookie = null;
  }

  /// <summary>
  /// Hosts the ellipse-fit editing ActiveX control. Its members mirror CogFitLineEdit one for one,
  /// except that they use the ellipse tool and interop types, and its Controls property has its own
  /// DispId.
  /// </summary>
  [AxHost.ClsidAttribute("{99ef5633-f68b-4125-828d-b690a48ab116}"), DesignTimeVisible(true), ToolboxBitmap(typeof(CogFitEllipseEdit), "Bitmaps.CogFitEllipseEdit.bmp"), DefaultEvent("Resize"), ToolboxItem(true), Obsolete("This class is obsolete.  Please use CogFitEllipseEditV2 instead.")]
  public class CogFitEllipseEdit : AxHost
  {
    public CogFitEllipseEdit() : base("99ef5633-f68b-4125-828d-b690a48ab116")
    {
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(true), DispId(0x68030002)]
    public virtual bool AutoCreateTool
    {
      get
        {
          if (this.ocx == null)
           throw new AxHost.InvalidActiveXStateException("AutoCreateTool", AxHost.ActiveXInvokeKind.PropertyGet);
            return this.ocx.AutoCreateTool;
        }
      set
        {
          if (this.ocx == null)
            throw new AxHost.InvalidActiveXStateException("AutoCreateTool", AxHost.ActiveXInvokeKind.PropertySet);
	    	ocx.AutoCreateTool = value;
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), DispId(0x68030001)]
    public virtual CogFitEllipseTool Subject
    {
      get
        {
	  		if(null == this.ocx)
            	throw new AxHost.InvalidActiveXStateException("Subject", AxHost.ActiveXInvokeKind.PropertyGet);
	  		// As with the line editor, the managed tool is built from the control only while the
	  		// cache is empty.
	  		if((null == mTool) && (null != this.ocx.Subject))
        		mTool = (CogFitEllipseTool)CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
        return mTool;
        }
      set
        {
	  		if(null == this.ocx)
            	throw new AxHost.InvalidActiveXStateException("Subject", AxHost.ActiveXInvokeKind.PropertySet);
	  		if((null == mTool) && (null != this.ocx.Subject))
        		mTool = (CogFitEllipseTool)CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject);
        // Reference comparison again: reassigning the cached tool raises no events and does not
        // touch the control.
        if(false == object.ReferenceEquals(mTool, value))
			{
				CogEditControlBase.CogSubjectChangeEventArgs cogSubjectChangeEventArgs = new CogEditControlBase.CogSubjectChangeEventArgs(
					CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.External,
					mTool,
					value);
				// Changing precedes the update of mTool and the control; Changed follows it. Both
				// events get the same External-trigger args.
				OnSubjectChanging(cogSubjectChangeEventArgs);
				mTool = value;
	    	    	ocx.Subject = (Interop.CogFitEllipseTool)CogInteropMarshal.GetInteropInterfaceForObject(mTool);
				OnSubjectChanged(cogSubjectChangeEventArgs);
			}
        }
    }

	public event EventHandler SubjectChanging;
	public event EventHandler SubjectChanged;

    
	protected virtual void OnSubjectChanging(EventArgs e)
    {
		if(null != SubjectChanging)
			SubjectChanging(this, e);
    }
    
	protected virtual void OnSubjectChanged(EventArgs e)
    {
		if(null != SubjectChanged)
			SubjectChanged(this, e);
    }
    
	protected virtual void OnSubjectChangedByOcx(bool reset)
    {
		// A reset of true reports External and false reports TrainerTemplateChanged. The new
		// subject comes from the control's current Subject.
		CogEditControlBase.CogSubjectChangeEventArgs cogSubjectChangeEventArgs = new CogEditControlBase.CogSubjectChangeEventArgs(
			reset ? CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.External : CogEditControlBase.CogSubjectChangeEventArgs.CogSubjectChangeTriggerConstants.TrainerTemplateChanged,
			mTool,
			CogInteropMarshal.GetObjectForInteropInterface(ocx.Subject));
		OnSubjectChanging(cogSubjectChangeEventArgs);
		// The cache takes the args' NewSubject after Changing handlers have run, so mTool and the
		// control agree before Changed fires.
		mTool= (CogFitEllipseTool)cogSubjectChangeEventArgs.NewSubject;
		OnSubjectChanged(cogSubjectChangeEventArgs);
    }

    [Browsable(false), DispId(0x68030000), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual object EditFrame
    {
      get
        {
          if (this.ocx == null)
            
	   throw new AxHost.InvalidActiveXStateException("EditFrame", AxHost.ActiveXInvokeKind.PropertyGet);
	    return ocx.EditFrame;
        }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x6803001b)]
    public virtual object CogControls
    {
      get
        {
          if (this.ocx == null)
            throw new AxHost.InvalidActiveXStateException("CtlControls", AxHost.ActiveXInvokeKind.PropertyGet);
        return this.ocx.Controls;
        }
    }

    /// <summary>
    /// Hides the inherited Control.Resize in the same way as the line editor, and is raised only
    /// through RaiseOnResizeEvent.
    /// </summary>
    public event EventHandler Resize;

    public override void Refresh()
    {
      if (this.ocx == null)
        throw new AxHost.InvalidActiveXStateException("CtlRefresh", AxHost.ActiveXInvokeKind.MethodInvoke);
      ocx.Refresh();
    }

    protected override void CreateSink()
    {
      try
      {
        eventMulticaster = new CogFitEllipseEditEventMulticaster(this);
        cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(Interop.__CogFitEllipseEdit));
      }
#pragma warning disable 168
      catch(Exception ex)
#pragma warning restore 168
      {
      }
    }

    protected override void DetachSink()
    {
      try
      {
      // The edit-frame sink is released before the event cookie is disconnected, in the same order
      // as the line editor.
      if (mEditFrameSink != null)
        mEditFrameSink.Dispose();
     	mEditFrameSink = null;
        cookie.Disconnect();
      }
#pragma warning disable 168
      catch(Exception ex)
#pragma warning restore 168
      {
      }
    }

    protected override  void AttachInterfaces()
    {
      try
      {
        ocx = (Interop.CogFitEllipseEdit)GetOcx();
	      if (((Interop._CogFitEllipseEdit)ocx != null))
		{
			System.Object editFrame;
			editFrame = ocx.EditFrame;
			// Late-bound set of CreatedByDotNet to true on the edit frame, done before the frame
			// sink is created, in the same order as the line editor.
			editFrame.GetType().InvokeMember("CreatedByDotNet", System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.SetProperty , null, ocx.EditFrame, new object[]{true});
			mEditFrameSink = new CogToolEditFrameSink(ocx.EditFrame, this);
		}
      }
#pragma warning disable 168
	 catch (Exception e)
#pragma warning restore 168
	  {
	  }
    }

    internal void RaiseOnResizeEvent(object sender, EventArgs e)
    {
      if (Resize != null)
        Resize(sender, e);
    }
    /// <summary>
    /// Cached managed ellipse tool, kept in step with the control only by Subject and
    /// OnSubjectChangedByOcx.
    /// </summary>
    private CogFitEllipseTool mTool;
    private CogToolEditFrameSink mEditFrameSink;

    private Cognex.VisionPro.Interop.CogFitEllipseEdit ocx = null;
    CogFitEllipseEditEventMulticaster eventMulticaster = null;
    AxHost.ConnectionPointCookie cookie = null;
  }
}
