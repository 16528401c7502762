/*
 * Wraps a creatable COM run-parameters object for the N-point calibration and exposes only the
 * shared object, tag, persistence and change-event members. Each extern InternalCall stub is
 * forwarded by the runtime to the COM object named by the Guid. Copies come from Clone, and state
 * moves through Persist with a CogArchive or through the IPersistStream Load and Save pair. Change
 * notifications come through the ICogChangeEvent source interface.
 */
using System;
using System.Security;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Cognex.VisionPro.Interop 
{

/// <summary>
/// TypeLibTypeFlags.FCanCreate records the coclass as creatable. Constructing it with new makes the
/// runtime create the COM object from the Guid.
/// </summary>
[ComImport]
[Guid("5B922AC4-D219-11D5-BD43-00104B1CAA62")]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ComSourceInterfaces(typeof(Cognex.VisionPro.Interop.ICogChangeEvent))]
[SuppressUnmanagedCodeSecurity()]
[ClassInterface(ClassInterfaceType.None)]
public class CogCalibNPointToNPointRunParamsClass
  : ICogCalibNPointToNPointRunParams, CogCalibNPointToNPointRunParams, ICogChangeEvent_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
{
  // virtual calls

  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  public virtual extern string GetLocalComputerName();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.Interface)]
  public virtual extern ICogObject Clone();

  /// <summary>
  /// The ProgID or class ID string is passed as a BSTR, and the new object comes back as a raw
  /// IUnknown that the caller casts to the interface it needs.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.IUnknown)]
  public virtual extern object CreateObject([In] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.Struct)]
  public virtual extern object get_Tag();

  /// <summary>
  /// let_Tag puts the VARIANT by value and set_Tag puts it by reference; both write the same Tag
  /// property.
  /// </summary>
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
  /// fClearDirty is a COM BOOL carried as int; a nonzero value asks for the dirty state to be
  /// cleared after saving.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern void Save([In] [MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

  /// <summary>
  /// This explicit implementation keeps IPersist.GetClassID in its own slot, apart from the public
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
