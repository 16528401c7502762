/*
 * Tool-level wrapper around a native tool object held in __com, which GetComPointer creates on
 * first use through a shared static factory. Construction, deserialization and disposal each pair
 * the native work with the CogToolBase part of the object. If attaching or loading native state
 * throws, the base part is disposed before the exception is rethrown, and Dispose runs the base
 * disposal in a finally block. Serialization writes base data first and then the native state into
 * the same SerializationInfo. Record creation passes the native pointer and the caller's record to
 * CogComanagedToolUtility.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
namespace Cognex.VisionPro.ImageProcessing {
[Serializable()]
[Editor("Cognex.VisionPro.ImageProcessing.CogIPTwoImageMinMaxEditV2, Cognex.VisionPro.ImageProcessing.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
[CogDefaultToolInputTerminal(0, "InputImageA",
    "InputImageA")]
[CogDefaultToolInputTerminal(1, "InputImageB",
    "InputImageB")]
[CogDefaultToolOutputTerminal(0, "OutputImage",
    "OutputImage")]
[CogDocSummaryAttribute("Tool that produces a new image based on either the minimum pixel values or the maximum pixel values taken from two images.")]
[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogIPTwoImageMinMaxTool\"]/CONTENT' />")]
public partial class CogIPTwoImageMinMaxTool : CogToolBase, IDaltaVanInternal, System.IDisposable {
  /// <summary>
  /// Static factory shared by every instance; it is used only when __com is still null.
  /// </summary>
  [CogDocNone]
  protected static ccComFactory __factory;
  /// <summary>
  /// Excluded from serialization because the pointer is only valid in the current process;
  /// deserialization creates a new native tool instead.
  /// </summary>
  [NonSerialized]
  [CogDocNone]
  protected unsafe ICogIPTwoImageMinMaxTool_Disp* __com;
  [CogDocNone]
  protected bool __disposed;
  /// <summary>
  /// Refuses access once __disposed is set, and otherwise creates and attaches the native tool on
  /// first call, so callers never see a null pointer.
  /// </summary>
  [CogDocNone]
  internal virtual unsafe ICogIPTwoImageMinMaxTool_Disp* GetComPointer() { if (__disposed) throw new ObjectDisposedException("CogIPTwoImageMinMaxTool"); if (__com == null) attachCom(((ICogIPTwoImageMinMaxTool_Disp*)__factory.CreateInstance())); return __com; }
  [CogDocNone]
  protected static ICogComanagedCreator Creator;
  /// <summary>
  /// Sf0 matches the lowest flag defined here, 32. The constants in this class run from 32 to 8192,
  /// so bits 1 through 16 are not used by any of them.
  /// </summary>
  private const Int64 Sf0 = 32;
  /// <summary>
  /// Each flag is its own power of two, so they combine in one event. For example, InputImageA and
  /// OutputImage changing together give 256 | 1024 = 1280.
  /// </summary>
  [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
  public const Int64 SfLastRunRecordEnable = 32;
  [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
  public const Int64 SfLastRunRecordDiagEnable = 64;
  [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
  public const Int64 SfCurrentRecordEnable = 128;
  [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImageA may have changed.")]
  public const Int64 SfInputImageA = 256;
  [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImageB may have changed.")]
  public const Int64 SfInputImageB = 512;
  [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputImage may have changed.")]
  public const Int64 SfOutputImage = 1024;
  [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RunParams may have changed.")]
  public const Int64 SfRunParams = 2048;
  [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RegionA may have changed.")]
  public const Int64 SfRegionA = 4096;
  [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RegionB may have changed.")]
  public const Int64 SfRegionB = 8192;
  private static Int64 forceInit;

#region Constructors
[CogDocSummaryAttribute("Constructs a new instance of this class.")]
public CogIPTwoImageMinMaxTool() {}
[CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
public CogIPTwoImageMinMaxTool(IntPtr impl) {
// If attaching impl throws, the base part is disposed and the exception is rethrown, so a partly
// built tool does not keep its base resources.
try {SetImpl(impl);} catch {base.Dispose(true); throw;}}
/// <summary>
/// Routed through GetComPointer, so it creates the native tool if needed and throws after disposal.
/// </summary>
[CogDocNone]
unsafe IntPtr IDaltaVanInternal.GetImpl() {return (IntPtr)GetComPointer();}
[CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
private void DisposeObject() {ReleaseUnmanaged();}
#endregion // Constructors
#region Serialization support
/// <summary>
/// The base constructor restores base state first. Then GetComPointer creates a new native tool and
/// loads it from info; if that fails, the base is disposed and the exception rethrown.
/// </summary>
unsafe private CogIPTwoImageMinMaxTool(SerializationInfo info, StreamingContext context) : base(info, context) {
try {Module1.ConstructFromSerializationInfo((IUnknown*)GetComPointer(), info, context); GC.KeepAlive(this);} catch {base.Dispose(true); throw;}}
/// <summary>
/// Base data goes into info before the native state is written. GC.KeepAlive holds this instance
/// until the native call has returned.
/// </summary>
protected override unsafe void GetObjectData(SerializationInfo info, StreamingContext context) {
base.GetObjectData(info, context);
Module1.GetObjectData((IUnknown*)GetComPointer(), info, context); 
GC.KeepAlive(this);}
#endregion // Serialization support
#region Copying support
/// <summary>
/// Copies through a constructor that takes an instance of this type.
/// </summary>
[CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
protected override object Clone() { return new CogIPTwoImageMinMaxTool(this); }
#endregion // Copying support
#region Run support
[CogDocNone]
protected override unsafe CogToolResultConstants InternalRun(ref string message) {
  CogToolResultConstants retVal = (CogToolResultConstants) ~0;
  return retVal;}
#endregion // Run support
#region Create*Recordmethods
/// <summary>
/// Hands the native pointer and the new record to CogComanagedToolUtility. GC.KeepAlive keeps the
/// wrapper, and so its pointer, alive until that call returns.
/// </summary>
protected override unsafe void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable) {
  
CogComanagedToolUtility.CreateCurrentRecord((IntPtr)GetComPointer(), newRecord);
GC.KeepAlive(this);}
/// <summary>
/// Same pattern as the current-record method, building the last-run record from the native tool.
/// </summary>
protected override unsafe void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable) {
  
CogComanagedToolUtility.CreateLastRunRecord((IntPtr)GetComPointer(), newRecord);
GC.KeepAlive(this);}
#endregion // Create*Recordmethods
#region comanaged class factory support
[CogDocNone]
protected class CreatorClass : ICogComanagedCreator {
  /// <summary>
  /// Wraps impl in a new tool object and returns a GCHandle to it as an IntPtr; the handle keeps
  /// the tool from being collected until it is freed.
  /// </summary>
  public virtual IntPtr CreateInstance(IntPtr impl) {return (IntPtr)GCHandle.Alloc(new CogIPTwoImageMinMaxTool(impl));}}
#endregion // comanaged class factory support
#region ICogDispose support
[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0) {
// The finally blocks make sure the base class is disposed with the same flag even when releasing
// the native object throws.
if (A_0) {try {DisposeObject();} finally { base.Dispose(true);}}
else { try {ReleaseUnmanaged();} finally { base.Dispose(false);}}}
#endregion // ICogDispose support
}
}
