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

// Managed wrapper around a native fixture tool that defines the fixtured space from N point pairs.
// Serialization, records and GetImpl all go through the native instance behind ComPointer. Input
// terminals 1 to 4 carry the X and Y of unfixtured points 0 and 1, and the output terminal reads
// Result.OutputImage. The change bits run from 32 to 4096, with ReferenceImage at 512 and
// ReferenceImageEnabled at 1024, so they do not line up with CogFixtureTool, where 512 is
// RunParams.
[global::System.Serializable]
[global::System.ComponentModel.Editor("Cognex.VisionPro.CalibFix.CogFixtureNPointToNPointEditV2, Cognex.VisionPro.CalibFix." +
    "Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutr" +
    "al, PublicKeyToken=b77a5c561934e089")]
[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("When run, this tool defines a new fixtured coordinate space using N pairs of points.  I" +
    "t attaches the (adjusted) fixtured space to the coordinate tree of the input image" +
    " and supplies the updated image as an output for use by downstream tools.")][global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute((int)(0), "InputImage", "InputImage")]
[global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute((int)(1), "RunParams.SetUnfixturedPointX(0)", "RunParams.SetUnfixturedPointX(0)")]
[global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute((int)(2), "RunParams.SetUnfixturedPointY(0)", "RunParams.SetUnfixturedPointY(0)")]
[global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute((int)(3), "RunParams.SetUnfixturedPointX(1)", "RunParams.SetUnfixturedPointX(1)")]
[global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute((int)(4), "RunParams.SetUnfixturedPointY(1)", "RunParams.SetUnfixturedPointY(1)")]
[global::Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute((int)(0), "Result.OutputImage", "Result.OutputImage")]
[global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexCalibFix.merged.xml\' path=\'//interface[@name=\"ICogFixtureNPointToNP" +
    "ointTool\"]/CONTENT\' />")]
public partial class CogFixtureNPointToNPointTool :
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
  /// returned by ReferenceImage may have changed.
  /// </summary>
  [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value " +
      "returned by ReferenceImage may have changed.")]
  public const long SfReferenceImage = SfInputImage << 1;  //  512

  /// <summary>
  /// This bit will be set in the EventArgs of a Changed event every time the value 
  /// returned by ReferenceImageEnabled may have changed.
  /// </summary>
  [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value " +
      "returned by ReferenceImageEnabled may have changed.")]
  public const long SfReferenceImageEnabled = SfReferenceImage << 1;  //  1024

  /// <summary>
  /// This bit will be set in the EventArgs of a Changed event every time the value 
  /// returned by RunParams may have changed.
  /// </summary>
  [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value " +
      "returned by RunParams may have changed.")]
  public const long SfRunParams = SfReferenceImageEnabled << 1;  //  2048

  /// <summary>
  /// This bit will be set in the EventArgs of a Changed event every time the value 
  /// returned by Result may have changed.
  /// </summary>
  [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value " +
      "returned by Result may have changed.")]
  public const long SfResult = SfRunParams << 1;  //  4096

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
  protected unsafe global::ICogFixtureNPointToNPointTool_Disp* ComPointer = null;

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
  internal virtual unsafe global::ICogFixtureNPointToNPointTool_Disp* GetComInstance()
  {
    // The disposed check comes before the null test, so a disposed tool throws instead of silently
    // getting a fresh native instance.
    if (__disposed)
      throw new global::System.ObjectDisposedException("CogFixtureNPointToNPointTool");
    // The native instance is created lazily on first use, so the parameterless constructor body
    // does no native work.
    if (ComPointer == null)
      attachCom((global::ICogFixtureNPointToNPointTool_Disp*) __factory.CreateInstance());
    return ComPointer;
  }

  // Deserialization constructor. The base restores its state first, and then the native instance
  // is created and handed the same info and context.
  private unsafe CogFixtureNPointToNPointTool(
    global::System.Runtime.Serialization.SerializationInfo info,
    global::System.Runtime.Serialization.StreamingContext context)
    : base(info, context)
  {
    // stackLock becomes true only after every step succeeds. If any step throws, the finally block
    // disposes the base so a half-built object does not hold native resources, and the exception
    // still propagates.
    bool stackLock = false;
    try
    {
      // ComPointer is NonSerialized, so it is null here and this GetComInstance call creates the
      // native instance.
      global::Module1.js((global::IUnknown*) GetComInstance(), info, context);
      // Keeps this object reachable until the native call returns, so finalization cannot release
      // the instance while its raw pointer is in use.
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
  public CogFixtureNPointToNPointTool()
  {
  }

    // Wraps an existing native object given by pointer. If SetImpl throws, the base is disposed
    // and the exception propagates.
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
    public CogFixtureNPointToNPointTool(global::System.IntPtr impl)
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
    // Hands out the raw native pointer as an IntPtr, creating the instance on first call. After
    // disposal this throws ObjectDisposedException.
    global::System.IntPtr result = (global::System.IntPtr) GetComInstance();
    return result;
  }

  // The base writes its state first and the native state follows into the same info. This matches
  // the order the deserialization constructor reads it back, so the two must stay in step.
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
    return new CogFixtureNPointToNPointTool(this);
  }

  protected override unsafe void InternalCreateCurrentRecord(global::Cognex.VisionPro.ICogRecord newRecord, int currentRecordEnable)
  {
    // Record content comes from the native instance, which is created here if it does not exist
    // yet.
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
    // Both Dispose paths release the same native state; they differ only in the flag passed to the
    // base.
    InternalFinalize();
  }

  // Lets the try/finally blocks below run even when native code raises a corrupted-state
  // exception, so base.Dispose is still reached.
  [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
  protected override void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
  {
    // false follows the finalizer convention of the Dispose(bool) pattern. Both branches release
    // native state and then call base.Dispose in a finally block, so the base runs even if the
    // native release throws.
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

  // Called with a native object pointer to build a managed wrapper for it.
  [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
  protected class CreatorClass : global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
  {
    public virtual global::System.IntPtr CreateInstance(global::System.IntPtr impl)
    {
      // The handle from GCHandle.Alloc keeps the wrapper reachable until its holder calls Free on
      // it.
      return (global::System.IntPtr) global::System.Runtime.InteropServices.GCHandle.Alloc(new CogFixtureNPointToNPointTool(impl));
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
