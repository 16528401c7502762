/*
 * Wraps a COM calibration-parameter object that stores indexed pairs of uncalibrated and raw
 * calibrated points, and returns ICogTransform2D objects computed from them. Every member is an
 * extern InternalCall stub, so the runtime forwards each call to the COM object identified by the
 * Guid; no managed code runs here. Points go in by index through the set_ and Set methods or
 * through AddPointPair, and are read back through the matching get_ and Get methods. Calibrate and
 * Uncalibrate take no arguments and return nothing, so any result is read through the GetComputed
 * methods. Change notifications arrive through the ICogChangeEvent source interface, and the
 * event-configuration members control their delivery.
 */
using System;
using System.Security;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Interop 
{

/// <summary>
/// ClassInterfaceType.None means no class interface is generated, so late-bound clients reach these
/// members only through the listed interfaces. SuppressUnmanagedCodeSecurity drops the
/// unmanaged-code permission stack walk on each call.
/// </summary>
[ComImport]
[Guid("036F2290-C34B-11D5-BD3E-00104B1CAA62")]
[ComSourceInterfaces(typeof(Cognex.VisionPro.Interop.ICogChangeEvent))]
[SuppressUnmanagedCodeSecurity()]
[ClassInterface(ClassInterfaceType.None)]
public class CogCalibNPointToNPointParamsClass
  : ICogCalibNPointToNPointParams, CogCalibNPointToNPointParams, ICogChangeEvent_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
{
  // virtual calls

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(16937028)]
  public virtual extern double get_UncalibratedPointY([In] int Index);

  /// <summary>
  /// The getter and setter share DispId 16937028, the same value as
  /// cogCalibNPointToNPoint_UncalibratedPointY, because IDispatch tells a property get from a put
  /// by invoke kind, not by id.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(16937028)]
  public virtual extern void set_UncalibratedPointY([In] int Index, [In] double pVal);

  /// <summary>
  /// 16937025 equals cogCalibNPointToNPoint_RawCalibratedPointX in the state-ID enum. The same
  /// pairing holds for RawCalibratedPointY and 16937026.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(16937025)]
  public virtual extern double get_RawCalibratedPointX([In] int Index);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(16937025)]
  public virtual extern void set_RawCalibratedPointX([In] int Index, [In] double pVal);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(16937026)]
  public virtual extern double get_RawCalibratedPointY([In] int Index);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(16937026)]
  public virtual extern void set_RawCalibratedPointY([In] int Index, [In] double pVal);

  /// <summary>
  /// Writes both coordinates of one index in a single COM call, where the per-coordinate setters
  /// take two.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(16937041)]
  public virtual extern void SetUncalibratedPoint([In] int Index, [In] double X, [In] double Y);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(16937042)]
  public virtual extern void SetRawCalibratedPoint([In] int Index, [In] double X, [In] double Y);

  /// <summary>
  /// Both coordinates come back through out parameters from one COM call.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(16937043)]
  public virtual extern void GetUncalibratedPoint([In] int Index, out double X, out double Y);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(16937044)]
  public virtual extern void GetRawCalibratedPoint([In] int Index, out double X, out double Y);

  /// <summary>
  /// AddPointPair takes no index, so the COM object chooses where the new pair goes.
  /// DeletePointPair removes a pair by index.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(16937045)]
  public virtual extern void AddPointPair([In] double UncalibratedX, [In] double UncalibratedY, [In] double RawCalibratedX, [In] double RawCalibratedY);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(16937046)]
  public virtual extern void DeletePointPair([In] int Index);

  /// <summary>
  /// 16937037 equals cogCalibNPointToNPoint_ComputedUncalibratedFromCalibratedTransform. The result
  /// is marshaled as a COM interface pointer and wrapped in a runtime callable wrapper.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(16937037)]
  [return: MarshalAs(UnmanagedType.Interface)]
  public virtual extern ICogTransform2D GetComputedUncalibratedFromCalibratedTransform();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(16937038)]
  [return: MarshalAs(UnmanagedType.Interface)]
  public virtual extern ICogTransform2D GetComputedUncalibratedFromRawCalibratedTransform();

  /// <summary>
  /// Shares 16937097 with cogCalibNPointToNPoint_InfoStrings.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(16937097)]
  [return: MarshalAs(UnmanagedType.Interface)]
  public virtual extern CogStringCollection GetInfoStrings();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(16937047)]
  public virtual extern void Calibrate();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(16937048)]
  public virtual extern void Uncalibrate();

  /// <summary>
  /// From here on, no member carries a DispId attribute.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  public virtual extern string GetLocalComputerName();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.Interface)]
  public virtual extern ICogObject Clone();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.IUnknown)]
  public virtual extern object CreateObject([In] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

  /// <summary>
  /// Tag is marshaled as a VARIANT (UnmanagedType.Struct), so a value type or a COM object can be
  /// stored. let_Tag is the by-value put of the same property, and set_Tag is the by-reference put.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.Struct)]
  public virtual extern object get_Tag();

  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern void let_Tag([In] [MarshalAs(UnmanagedType.Struct)] object pVal);

  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern void set_Tag([In] [MarshalAs(UnmanagedType.Struct)] object pVal);

  /// <summary>
  /// A caller that omits Options persists with cogPersistOptionAll.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern void Persist([In] [MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);

  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern void PreLoad();

  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern void PostLoad([In] bool CreatedDuringLoad);

  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern bool get_HasChanged();

  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern void set_HasChanged([In] bool pVal);

  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern void GetClassID(out Guid pClassID);

  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern void IsDirty();

  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern void Load([In] [MarshalAs(UnmanagedType.Interface)] IStream pstm);

  /// <summary>
  /// fClearDirty is a COM BOOL passed as int; a nonzero value asks the object to clear its dirty
  /// state after the save.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern void Save([In] [MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

  /// <summary>
  /// This explicit implementation gives IPersist.GetClassID its own slot, beside the public
  /// GetClassID that serves IPersistStream.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  extern void
    IPersist.GetClassID(out Guid pClassID);
  
  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern void SuspendEventDelivery();

  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern void ResumeAndFireEvent();

  /// <summary>
  /// Returns int rather than bool, so callers test it against zero.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern int get_EventDeliverySuspended();
}
}
