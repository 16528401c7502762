namespace Cognex.VisionPro.CalibFix
{

#pragma warning disable 1591

#pragma warning disable 618
#pragma warning disable 649
#pragma warning disable 659
#pragma warning disable 693
#pragma warning disable 1718
#pragma warning disable 3003
#pragma warning disable 3009

// Managed wrapper around a native fixture tool that attaches a fixtured space built from a
// transform. Input terminal 1 takes the whole UnfixturedFromFixturedTransform, and terminals 2 to
// 4 take its TranslationX, TranslationY and Rotation as a CogTransform2DLinear. The output
// terminal is OutputImage itself, not a Result property. The change bits run from 32 to 1024, with
// RunParams at 512 and OutputImage at 1024.
[global::System.Serializable]
[global::System.ComponentModel.Editor("Cognex.VisionPro.CalibFix.CogFixtureEditV2, Cognex.VisionPro.CalibFix.Controls " +
    ", Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutr" +
    "al, PublicKeyToken=b77a5c561934e089")]
[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The CogFixtureTool attaches a user-defined fixtured coordinate space to its input image a" +
    "nd supplies the updated image as an output for use by downstream tools.")]
[global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute((int)(0), "InputImage", "InputImage")]
[global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute((int)(1), "RunParams.UnfixturedFromFixturedTransform", "RunParams.UnfixturedFromFixturedTransform")]
[global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute((int)(2), "RunParams.UnfixturedFromFixturedTransform.TranslationX", "RunParams.UnfixturedFromFixturedTransform.(Cognex.VisionPro.CogTransform2DLinear).Transl" +
    "ationX")]
[global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute((int)(3), "RunParams.UnfixturedFromFixturedTransform.TranslationY", "RunParams.UnfixturedFromFixturedTransform.(Cognex.VisionPro.CogTransform2DLinear).Transl" +
    "ationY")]
[global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute((int)(4), "RunParams.UnfixturedFromFixturedTransform.Rotation", "RunParams.UnfixturedFromFixturedTransform.(Cognex.VisionPro.CogTransform2DLinear).Rotat" +
    "ion")]
[global::Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute((int)(0), "OutputImage", "OutputImage")]
[global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexCalibFix.merged.xml\' path=\'//interface[@name=\"ICogFixtureTool\"]" +
    "/CONTENT\' />")]
public partial class CogFixtureTool :
  global::Cognex.VisionPro.Implementation.CogToolBase,
  global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal,
  global::System.IDisposable
{
  // Sf0 bit fields
  private const long Sf0 = 32L;

  /// <summary>
  /// This bit will be set in the EventArgs of a Changed event every time the value 
  /// returned by LastRunRecordEnable may have changed.
  /// </summary>
  [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value " +
      "returned by LastRunRecordEnable may have changed.")]
  public const long SfLastRunRecordEnable = Sf0;

  /// <summary>
  /// This bit will be set in the EventArgs of a Changed event every time the value 
  /// returned by LastRunRecordDiagEnable may have changed.
  /// </summary>
  [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value " +
      "returned by LastRunRecordDiagEnable may have changed.")]
  public const long SfLastRunRecordDiagEnable = SfLastRunRecordEnable << 1;  //  64

  /// <summary>
  /// This bit will be set in the EventArgs of a Changed event every time the value 
  /// returned by CurrentRecordEnable may have changed.
  /// </summary>
  [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value " +
      "returned by CurrentRecordEnable may have changed.")]
  public const long SfCurrentRecordEnable = SfLastRunRecordDiagEnable << 1;  //  128

  /// <summary>
  /// This bit will be set in the EventArgs of a Changed event every time the value 
  /// returned by InputImage may have changed.
  /// </summary>
  [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value " +
      "returned by InputImage may have changed.")]
  public const long SfInputImage = SfCurrentRecordEnable << 1;  //  256

  /// <summary>
  /// This bit will be set in the EventArgs of a Changed event every time the value 
  /// returned by RunParams may have changed.
  /// </summary>
  [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value " +
      "returned by RunParams may have changed.")]
  public const long SfRunParams = SfInputImage << 1;  //  512

  /// <summary>
  /// This bit will be set in the EventArgs of a Changed event every time the value 
  /// returned by OutputImage may have changed.
  /// </summary>
  [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value " +
      "returned by OutputImage may have changed.")]
  public const long SfOutputImage = SfRunParams << 1;  //  1024

  /// <summary>
  /// [CogDocNone]
  /// </summary>
  [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
  protected new static global::Cognex.VisionPro.Implementation.Internal.ccComFactory __factory = null;

  /// <summary>
  /// [CogDocNone]
  /// </summary>
  [global::System.NonSerializedAttribute()]
  [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
  protected unsafe global::ICogFixtureTool_Disp* ComPointer = null;

  /// <summary>
  /// [CogDocNone]
  /// </summary>
  [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
  protected new bool __disposed = false;

  /// <summary>
  /// [CogDocNone]
  /// </summary>
  [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
  protected new static global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator = null;

  private static long forceInit;

  /// <summary>
  /// [CogDocNone]
  /// </summary>
  [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
  internal virtual unsafe global::ICogFixtureTool_Disp* GetComInstance()
  {
    // Checked before the null test, so a disposed tool never gets a new native instance.
    if (__disposed)
      throw new global::System.ObjectDisposedException("CogFixtureTool");
    // Lazy creation through the static factory on first use, so constructing the tool alone does
    // no native work in this body.
    if (ComPointer == null)
      attachCom((global::ICogFixtureTool_Disp*) __factory.CreateInstance());
    return ComPointer;
  }

  // Deserialization constructor. The base state is read first, and then the native instance is
  // created to take its share of the same info.
  private unsafe CogFixtureTool(
    global::System.Runtime.Serialization.SerializationInfo info,
    global::System.Runtime.Serialization.StreamingContext context)
    : base(info, context)
  {
    // Set only once every step has succeeded. On any exception the finally block disposes the base
    // and the exception still reaches the caller.
    bool stackLock = false;
    try
    {
      // ComPointer is not serialized, so this call creates a fresh native instance.
      global::Module1.js((global::IUnknown*) GetComInstance(), info, context);
      // Keeps this object alive across the native call so finalization cannot free the instance
      // mid-call.
      global::System.GC.KeepAlive(this);
      stackLock = true;
    }
    finally
    {
      if (!stackLock) base.Dispose(true);
    }
  }

  /// <summary>
  /// Constructs a new instance of this class.
  /// </summary>
  [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
  public CogFixtureTool()
  {
  }

    // Wraps an existing native object. A failing SetImpl leaves the base disposed and rethrows.
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
    public CogFixtureTool(global::System.IntPtr impl)
    {
    bool stackLock = false;
    try
    {
      SetImpl(impl);
      stackLock = true;
    }
    finally
    {
      if (!stackLock) base.Dispose(true);
    }
    }

  /// <summary>
  /// [CogDocNone]
  /// </summary>
  [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
  unsafe global::System.IntPtr global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
  {
    // Returns the raw native pointer, creating the instance if needed. It throws once the tool is
    // disposed.
    global::System.IntPtr result = (global::System.IntPtr) GetComInstance();
    return result;
  }

  // The base state is written before the native state, the same order the deserialization
  // constructor reads them back.
  protected override void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
  {
    base.GetObjectData(info, context);
    unsafe
    {
      global::Module1.jr((global::IUnknown*) GetComInstance(), info, context);
      global::System.GC.KeepAlive(this);
    }
  }

  /// <summary>
  /// Returns a deep copy of this class instance.  Derived classes that implement
  ///  Clone should override this method; other clients who wish to clone this instance
  ///  should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.
  /// </summary>
  [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clon" +
      "e should override this method; other clients who wish to clone this instance shou" +
      "ld call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
  protected override object Clone()
  {
    return new CogFixtureTool(this);
  }

  protected override unsafe void InternalCreateCurrentRecord(global::Cognex.VisionPro.ICogRecord newRecord, int currentRecordEnable)
  {
    // The native instance supplies the record content and is created here if still absent.
    global::Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateCurrentRecord((global::System.IntPtr) GetComInstance(), newRecord);
    global::System.GC.KeepAlive(this);
  }

  protected override unsafe void InternalCreateLastRunRecord(global::Cognex.VisionPro.ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
  {
    global::Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateLastRunRecord((global::System.IntPtr) GetComInstance(), newRecord);
    global::System.GC.KeepAlive(this);
  }

  /// <summary>
  /// [CogDocNone]
  /// </summary>
  [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
  protected override global::Cognex.VisionPro.CogToolResultConstants InternalRun(ref string message)
  {
    return (CogToolResultConstants) ~ 0;
  }

  /// <summary>
  /// Releases all resources used by this object.  Do not attempt to access an 
  /// object after it has been disposed.
  /// </summary>
  [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an objec" +
      "t after it has been disposed.")]
  private void InternalDispose()
  {
    // Same native release as the finalizer path; only the flag passed to the base differs.
    InternalFinalize();
  }

  // Allows the finally blocks below to run after a corrupted-state exception from native code.
  [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
  protected override void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
  {
    // false is the finalizer path. Each branch releases native state first and then calls
    // base.Dispose in a finally block, so the base is reached even if the release throws.
    if ((A_0 == false))
    {
      try
      {
        InternalFinalize();
      }
      finally
      {
        base.Dispose(false);
      }
    }
    else
    {
      try
      {
        InternalDispose();
      }
      finally
      {
        base.Dispose(true);
      }
    }
  }

  // Builds a managed wrapper for a native object passed in by pointer.
  [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
  protected class CreatorClass : global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
  {
    public virtual global::System.IntPtr CreateInstance(global::System.IntPtr impl)
    {
      // The handle keeps the new wrapper reachable until its holder frees it.
      return (global::System.IntPtr) global::System.Runtime.InteropServices.GCHandle.Alloc(new CogFixtureTool(impl));
    }

    /// <summary>
    /// [CogDocNone]
    /// </summary>
    [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
    public CreatorClass()
    {
    }
  }

#pragma warning restore 1591
};
}; // namespace Cognex.VisionPro.CalibFix
