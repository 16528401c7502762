/*
 * The line-to-circle distance tool is a thin managed shell around a native COM object. Its
 * serialization, record creation and interop members all get the native pointer from
 * GetComPointer, which refuses disposed instances and creates the native object on demand.
 * Construction from serialized data or from a raw pointer cleans up the base if any step fails.
 * Disposal releases native state through ql and always finishes with the base cleanup. Native code
 * gets managed instances from CreatorClass as GCHandles.
 */
namespace Cognex.VisionPro.Dimensioning {
  using System;
  using System.ComponentModel;
  using System.Runtime.ExceptionServices;
  using System.Runtime.InteropServices;
  using System.Runtime.Serialization;
  using Cognex.VisionPro.Implementation;
  using Cognex.VisionPro.Implementation.Internal;

  [Serializable]
  [CogDocSummaryAttribute("Tool that measures the distance between a line and a circle.")]
  [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//interface[@name=\"ICogDistanceLineCircleTool\"]/CONTENT' />")]
  [CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
  [CogDefaultToolInputTerminal(1, "Line", "Line")]
  [CogDefaultToolInputTerminal(2, "InputCircle", "InputCircle")]
  [CogDefaultToolOutputTerminal(0, "Distance", "Distance")]
  [CogDefaultToolOutputTerminal(1, "LineX", "LineX")]
  [CogDefaultToolOutputTerminal(2, "LineY", "LineY")]
  [CogDefaultToolOutputTerminal(3, "CircleX", "CircleX")]
  [CogDefaultToolOutputTerminal(4, "CircleY", "CircleY")]
  [Editor("Cognex.VisionPro.Dimensioning.CogDistanceLineCircleEditV2, Cognex.VisionPro.Dimensioning.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
  public partial class CogDistanceLineCircleTool : CogToolBase, IDaltaVanInternal, IDisposable {
    /// <summary>
    /// Shared by all instances; GetComPointer calls it only when no native object is attached yet.
    /// </summary>
    [CogDocNone]
    protected static ccComFactory __factory;
    /// <summary>
    /// Excluded from field serialization; the native side is saved and restored by explicit calls
    /// in GetObjectData and the deserialization constructor.
    /// </summary>
    [NonSerialized]
    [CogDocNone]
    protected unsafe global::ICogDistanceLineCircleTool_Disp* Com;
    [CogDocNone]
    protected bool __disposed;
    [CogDocNone]
    protected static ICogComanagedCreator Creator;
    /// <summary>
    /// Each flag is one bit, from 0x20 for SfLastRunRecordEnable up to 0x8000 for SfDistance, so
    /// flags can be ORed; SfLine | SfInputCircle gives 0x600.
    /// </summary>
    const long Sf0 = 0x20;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
    public const long SfLastRunRecordEnable = 0x20L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
    public const long SfLastRunRecordDiagEnable = 0x40L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
    public const long SfCurrentRecordEnable = 0x80L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
    public const long SfInputImage = 0x100L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Line may have changed.")]
    public const long SfLine = 0x200L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by InputCircle may have changed.")]
    public const long SfInputCircle = 0x400L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LineX may have changed.")]
    public const long SfLineX = 0x800L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LineY may have changed.")]
    public const long SfLineY = 0x1000L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CircleX may have changed.")]
    public const long SfCircleX = 0x2000L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CircleY may have changed.")]
    public const long SfCircleY = 0x4000L;
    [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Distance may have changed.")]
    public const long SfDistance = 0x8000L;
    static long forceInit = 0;

    /// <summary>
    /// Order matters: the disposed check comes first, so a disposed tool never reaches the factory;
    /// creation happens only while Com is null.
    /// </summary>
    [CogDocNone]
    internal virtual unsafe global::ICogDistanceLineCircleTool_Disp* GetComPointer() {
      if (__disposed) {
        throw (new ObjectDisposedException("CogDistanceLineCircleTool"));
      }
      if (Com == null) {
        attachCom((global::ICogDistanceLineCircleTool_Disp*)__factory.CreateInstance());
      }
      return Com;
    }

    private unsafe CogDistanceLineCircleTool(SerializationInfo info, StreamingContext context)
      : base(info, context) {
        bool okay = false;
        try {
          // The native object is fetched or created before Module1.jl is given it together with
          // the serialization data.
          global::Module1.jl((global::IUnknown*)GetComPointer(), info, context);
          // Prevents the finalizer from running during the native call, since nothing else uses
          // this after the pointer is taken.
          GC.KeepAlive(this);
          okay = true;
        }
        finally {
          // Reached with okay false only on an exception; the base is disposed and the exception
          // continues upward.
          if (!okay) {
            base.Dispose(true);
          }
        }
    }

    [CogDocSummaryAttribute("Constructs a new instance of this class.")]
    public CogDistanceLineCircleTool()
      : base() {
    }

    [CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
    public CogDistanceLineCircleTool(IntPtr impl)
      : base() {
        bool okay = false;
        try {
          // SetImpl takes the native pointer from the caller; a throw here triggers the base
          // disposal below.
          SetImpl(impl);
          okay = true;
        }
        finally {
          if (!okay) {
            base.Dispose(true);
          }
        }
    }

    /// <summary>
    /// Returns the same pointer GetComPointer yields, so the usual creation and disposed checks
    /// apply.
    /// </summary>
    [CogDocNone]
    unsafe IntPtr IDaltaVanInternal.GetImpl()
    {
      IntPtr result = new IntPtr(GetComPointer());
      return ((IntPtr)result);
    }

    protected override unsafe void GetObjectData(SerializationInfo info, StreamingContext context) {
      base.GetObjectData(info, context);
      // Native state is appended after the base data; the deserialization constructor restores in
      // that same order.
      global::Module1.jk((global::IUnknown*)GetComPointer(), info, context);
      GC.KeepAlive(this);
    }

    [CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
    protected override object Clone() {
      return (new CogDistanceLineCircleTool(this));
    }

    protected override unsafe void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable) {
      // Only the native pointer and the target record go to the utility; currentRecordEnable is
      // not forwarded.
      IntPtr thisplugin = new IntPtr(GetComPointer());
      CogComanagedToolUtility.CreateCurrentRecord(thisplugin, newRecord);
      GC.KeepAlive(this);
    }

    protected override unsafe void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable) {
      IntPtr thisplugin = new IntPtr(GetComPointer());
      // Same hand-off for the last-run record; neither enable argument reaches the utility.
      CogComanagedToolUtility.CreateLastRunRecord(thisplugin, newRecord);
      GC.KeepAlive(this);
    }

    [CogDocNone]
    protected override CogToolResultConstants InternalRun(ref string message) {
      return ((CogToolResultConstants)(-1));
    }

    [CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
    private void Destruct() {
      ql();
    }

    /// <summary>
    /// Lets corrupted-state exceptions from native code be handled in this method, so base.Dispose
    /// still runs from the finally blocks.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
      if (disposing) {
        try {
          Destruct();
        }
        finally {
          base.Dispose(true);
        }
      }
      else {
        try {
          // On the finalizer path ql is called directly and the base is told disposing is false.
          ql();
        }
        finally {
          base.Dispose(false);
        }
      }
    }

    [CogDocNone]
    protected class CreatorClass : ICogComanagedCreator {
      public virtual IntPtr CreateInstance(IntPtr impl) {
        // Wraps the native pointer in a new managed tool; the returned GCHandle keeps it from
        // being collected until the handle is freed.
        return (IntPtr)GCHandle.Alloc(new CogDistanceLineCircleTool(impl));
      }
    }
  }
}
