/*
 * Wraps a native object reached through an ICogCreateEllipseTool_Disp pointer in a managed
 * VisionPro tool and keeps a managed colour, line width and line style next to it. The attributes
 * expose the input image and five ellipse values (centre X and Y, two radii, rotation) as input
 * terminals, and GetOutputEllipse() as the output terminal. The native object is attached from a
 * constructor argument or created on demand by GetComPointer through the static factory.
 * GetComPointer is the single route that serialization, record building and GetImpl use to reach
 * it. Setting a drawing property to a new value raises Changed with its bit, and disposal deletes
 * the native object before the base class finishes.
 */
namespace Cognex.VisionPro.Dimensioning
{
  using System;
  using System.Runtime.Serialization;
  using System.ComponentModel;
  
  using Cognex.VisionPro;
  using Cognex.VisionPro.Implementation;
  using Cognex.VisionPro.Implementation.Internal;
  using System.Runtime.ExceptionServices;
  using System.Runtime.InteropServices;

  // CogCreateEllipseTool
  [
  Serializable(),  
  Editor("Cognex.VisionPro.Dimensioning.CogCreateEllipseEditV2, Cognex.VisionPro.Dimensioning.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"),
  CogDefaultToolInputTerminal(0, "InputImage", "InputImage"),
  CogDefaultToolInputTerminal(1, "Ellipse.CenterX", "Ellipse.CenterX"),
  CogDefaultToolInputTerminal(2, "Ellipse.CenterY", "Ellipse.CenterY"),
  CogDefaultToolInputTerminal(3, "Ellipse.RadiusX", "Ellipse.RadiusX"),
  CogDefaultToolInputTerminal(4, "Ellipse.RadiusY", "Ellipse.RadiusY"),
  CogDefaultToolInputTerminal(5, "Ellipse.Rotation", "Ellipse.Rotation"),
  CogDefaultToolOutputTerminal(0, "GetOutputEllipse()", "GetOutputEllipse()"),
  
  CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//interface[@name=\"ICogCreateEllipseTool\"]/CONTENT' />"),
  
  CogDocSummary("Tool that creates an ellipse.")
  ]
  public partial class CogCreateEllipseTool : CogToolBase, IDaltaVanInternal, IDisposable, ICogDrawingStyle
  {
    /// <summary>
    /// Static, so all instances share it; it is used only when an instance needs a native object
    /// and has none.
    /// </summary>
    [CogDocNone]
    protected static ccComFactory __factory;

    /// <summary>
    /// Not serialized by .NET; native state goes through _COM_serialize instead. It stays null
    /// until a native object is attached.
    /// </summary>
    [NonSerialized]
    [CogDocNone]
    protected unsafe ICogCreateEllipseTool_Disp* ComPointer;

    [CogDocNone]
    protected bool __disposed;

    #region Constructors and disposers
    [CogDocNone]
    internal virtual unsafe ICogCreateEllipseTool_Disp* GetComPointer()
    {
      // Checked first, so a tool marked disposed throws instead of recreating its native object.
      if (__disposed)
      {
        throw new ObjectDisposedException("CogCreateEllipseTool");
      }
      // With no native object attached, one is made by the factory and stored through attachCom.
      if (ComPointer == null)
      {
        attachCom((ICogCreateEllipseTool_Disp*)__factory.CreateInstance());
      }
      return ComPointer;
    }
    
    /// <summary>
    /// Native state is restored first, which creates the native object on the way through
    /// GetComPointer, and the drawing settings are handled afterwards. Any exception leaves success
    /// false, so the finally disposes the partly built tool and the exception is still rethrown.
    /// </summary>
    private unsafe CogCreateEllipseTool(SerializationInfo info, StreamingContext context) :
      base(info, context)
    {
      bool success = false;
      try
      {
        global::Module1._COM_deserialize((IUnknown*)GetComPointer(), info, context);
        ExtraDotNetSerializationCtor(info, context);
        // Holds the wrapper alive past the native calls, so its native object is not deleted
        // mid-call.
        GC.KeepAlive(this);
        success = true;
      }
      finally
      {
        if (!success) base.Dispose(true);
      }
    }
    
    /// <summary>
    /// Sets the drawing defaults only; no native object exists until GetComPointer first needs one.
    /// </summary>
    [CogDocSummary("Constructs a new instance of this class.")]
    public CogCreateEllipseTool() {
      bool success = false;
      try 
      {
        ExtraDotNetCtor();
        success = true;
      }
      finally
      {
        if (!success) base.Dispose(true);
      }
    }
    
    [CogDocSummary("Constructs a new instance of this class using com pointer.")]
    public CogCreateEllipseTool(System.IntPtr impl) {
      bool success = false;
      try 
      {
        // The pointer is passed to SetImpl before the defaults are applied; a failure in either
        // call leads to base disposal in the finally.
        SetImpl(impl);
        ExtraDotNetCtor();
        success = true;
      }
      finally
      {
        if (!success) base.Dispose(true);
      }
    }
    
    /// <summary>
    /// Returns the native pointer as an IntPtr, creating the native object if this is the first
    /// access.
    /// </summary>
    [CogDocNone]
    unsafe System.IntPtr IDaltaVanInternal.GetImpl() {
      System.IntPtr result = new System.IntPtr(GetComPointer());
      return result;
    }
    
    /// <summary>
    /// Writes base state, then native state, matching the read order of the deserialization
    /// constructor.
    /// </summary>
    protected override unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      
      global::Module1._COM_serialize((IUnknown*)GetComPointer(), info, context);

      GC.KeepAlive(this);
    }
    
    #region Cloning

    [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
    protected override object Clone() {
      // Delegates to a constructor that takes another instance of this class.
      return new CogCreateEllipseTool(this);
    }
    #endregion Cloning

    #region Internal (Record-related)
    /// <summary>
    /// The native object fills the record; currentRecordEnable is not forwarded by this override.
    /// </summary>
    protected override unsafe void InternalCreateCurrentRecord(Cognex.VisionPro.ICogRecord newRecord, int currentRecordEnable)
    {
      System.IntPtr comThis = new System.IntPtr(GetComPointer());
      CogComanagedToolUtility.CreateCurrentRecord(comThis, newRecord);
      GC.KeepAlive(this);
    }
    
    /// <summary>
    /// Neither enable flag is forwarded; the record comes straight from the native object.
    /// </summary>
    protected override unsafe void InternalCreateLastRunRecord(Cognex.VisionPro.ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
    {
      System.IntPtr comThis = new System.IntPtr(GetComPointer());
      CogComanagedToolUtility.CreateLastRunRecord(comThis, newRecord);
      GC.KeepAlive(this);
    }
    
    #endregion

    /// <summary>
    /// Creates a managed wrapper for a native pointer and returns a GCHandle to it as an IntPtr,
    /// which keeps the wrapper reachable until the handle is freed.
    /// </summary>
    [CogDocNone]
    protected class CreatorClass : ICogComanagedCreator
    {
      public virtual System.IntPtr CreateInstance(System.IntPtr impl)
      {
        return (System.IntPtr)GCHandle.Alloc(new CogCreateEllipseTool(impl));
      }
    }
    
    [CogDocNone]
    protected static ICogComanagedCreator Creator;

    /// <summary>
    /// Always returns the same fixed result and never changes message.
    /// </summary>
    [CogDocNone]
    protected override CogToolResultConstants InternalRun(ref string message)
    {
      return (CogToolResultConstants)(-1);
    }
    #endregion Constructors and disposers

    #region Properties

    /// <summary>
    /// Sets the lowest change bit of this class at 32, so the flags run 32, 64, 128, 256
    /// (InputImage), 512 (Ellipse), 1024, 2048, 4096 and 8192; each is a separate bit so they
    /// combine with OR.
    /// </summary>
    const long Sf0 = 0x1L << 5;
    
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
       "returned by LastRunRecordEnable may have changed.")]
    public const long SfLastRunRecordEnable = Sf0;
    
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
       "returned by LastRunRecordDiagEnable may have changed.")]
    public const long SfLastRunRecordDiagEnable = (Sf0 << 1);
    
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
       "returned by CurrentRecordEnable may have changed.")]
    public const long SfCurrentRecordEnable = (Sf0 << 2);
    
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
       "returned by InputImage may have changed.")]
    public const long SfInputImage = (Sf0 << 3);
    
    /// <summary>
    /// Shifted from SfInputImage rather than Sf0, giving 256 &lt;&lt; 1 = 512, the next free bit.
    /// </summary>
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
       "returned by Ellipse may have changed.")]
    public const long SfEllipse = (SfInputImage << 1);
    
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
       "returned by GetOutputEllipse may have changed.")]
    public const long SfGetOutputEllipse = (SfInputImage << 2);
    
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
       "returned by OutputColor may have been changed.")]
    public const long SfOutputColor = (SfInputImage << 3);
    
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
       "returned by OutputLineWidthInScreenPixels may have been changed.")]
    public const long SfOutputLineWidthInScreenPixels = (SfInputImage << 4);
    
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
       "returned by OutputLineStyle may have been changed.")]
    public const long SfOutputLineStyle = (SfInputImage << 5);

    private CogColorConstants mOutputColor;
    private int mOutputLineWidthInScreenPixels;
    private CogGraphicLineStyleConstants mOutputLineStyle;

    [
    CogDocSummary("Gets or sets the color of the output shape."),
    CogDocValue("The output shape color."),
    CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes."),
    CogFilterThreshold(CogFilterThresholdConstants.Normal)
    ]
    public virtual CogColorConstants OutputColor 
    {
      get { 
        return mOutputColor;
      }
      set { 
        // A setter whose value equals the stored one does nothing, so repeated assignments raise
        // no extra events.
        if (mOutputColor != value)
        {
          mOutputColor = value;
          OnChanged(SfOutputColor); 
        }
      }
    }
    [
    CogDocSummary("Gets or sets the line width of the output shape."),
    CogDocValue("The output shape line width."),
    CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes."),
    CogFilterThreshold(CogFilterThresholdConstants.Normal)
    ]
    public virtual int OutputLineWidthInScreenPixels 
    {
      get { 
        return mOutputLineWidthInScreenPixels;
      }
      set { 
        // No range check: zero or negative widths are stored as given and announced with bit 4096.
        if (mOutputLineWidthInScreenPixels != value)
        {
          mOutputLineWidthInScreenPixels = value;
          OnChanged(SfOutputLineWidthInScreenPixels); 
        }
      }
    }
    [
    CogDocSummary("Gets or sets the line style of the output shape."),
    CogDocValue("The output shape line style."),
    CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes."),
    CogFilterThreshold(CogFilterThresholdConstants.Normal)
    ]
    public virtual CogGraphicLineStyleConstants OutputLineStyle 
    {
      get { 
        return mOutputLineStyle;
      }
      set { 
        if (mOutputLineStyle != value)
        {
          mOutputLineStyle = value;
          OnChanged(SfOutputLineStyle); 
        }
      }
    }
    #endregion Properties


    #region Disposers cont...

    [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object " +
       "after it has been disposed.")]
    private void DeleteComObject()
    {
      _COM_delete();
    }


    /// <summary>
    /// Each branch deletes the native object and calls base.Dispose in a finally, so base cleanup
    /// happens even when the delete throws; DeleteComObject is just a wrapper for the same
    /// _COM_delete.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        try
        {
          DeleteComObject();
        } finally { 
          base.Dispose(disposing);
        }
      }
      else
      {
        try
        {
          _COM_delete();
        }
        finally { 
          base.Dispose(disposing);
        }
      }
    }

    #endregion Disposers cont...

    #region ExtraDotNet functions

    /// <summary>
    /// Called by both public constructors to give every new tool the same starting drawing
    /// settings.
    /// </summary>
    [CogDocNone]
    private void ExtraDotNetCtor()
    {
      SetDefaultProps();
    }

    [CogDocNone]
    private void ExtraDotNetCopyCtor(CogCreateEllipseTool Other)
    {
      // With no source instance, the defaults are used instead of a copy.
      if (Other != null)
      {
        mOutputColor = Other.mOutputColor;
        mOutputLineWidthInScreenPixels = Other.mOutputLineWidthInScreenPixels;
        mOutputLineStyle = Other.mOutputLineStyle;
      }
      else
        SetDefaultProps();
    }

    /// <summary>
    /// Decides whether the stream holds the drawing settings by probing the "mOutputColor" entry.
    /// If the entry is missing or unreadable, the colour, width and style fall back to their
    /// defaults. An InvalidCastException counts as unreadable, so the defaults are applied.
    /// </summary>
    [CogDocNone]
    private void ExtraDotNetSerializationCtor(SerializationInfo info, StreamingContext ctxt)
    {
      bool success = false;
      try
      {
        object o;
        // Read only to check that the entry is present and of the expected type; the result is
        // dropped, and on success this method does not change the fields.
        o = (object)info.GetValue("mOutputColor", typeof(CogColorConstants));
        success = true;
      }
      catch (SerializationException)
      {
        success = false;
      }
      catch (InvalidCastException)
      {
        success = false;
      }
      catch (Exception)
      {
        // The final catch takes every remaining exception, so the probe can only ever lead to
        // defaults, never to a failed load.
        success = false;
      }
      if (!success)
      {
        SetDefaultProps();
      }
    }

    [CogDocNone]
    private void SetDefaultProps()
    {
      // Default drawing settings: green, a width of 1 screen pixel and a solid line.
      mOutputColor = CogColorConstants.Green;
      mOutputLineWidthInScreenPixels = 1;
      mOutputLineStyle = CogGraphicLineStyleConstants.Solid;
    }

    #endregion ExtraDotNet functions

    static long forceInit = 0;
  }
}
