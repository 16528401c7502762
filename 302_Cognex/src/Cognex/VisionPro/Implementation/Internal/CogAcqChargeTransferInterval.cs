using System;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions.Internal;
using Cognex.VisionPro.Display;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Versioning;
using Cognex.VisionPro.Internal;

namespace Cognex.VisionPro.Implementation.Internal
{
/// <include file='Doc/en/AcqChargeTransferInterval.xml' path='CogDoc/Members/Member[@name="CogAcqChargeTransferInterval"]/*' />
[Serializable()]
public partial class CogAcqChargeTransferInterval : CogSerializableObjectBase, ICogAcqChargeTransferInterval, IDeserializationCallback, System.IDisposable
{
  /// <summary>
  /// The native interface pointer is never serialized, so a deserialized instance carries none
  /// until it is attached again.
  /// </summary>
  [NonSerialized]
  [CogDocNone]
  private unsafe global::ICogAcqChargeTransferInterval* __ifc;
  /// <summary>
  /// Once set, _com and GetObjectData throw ObjectDisposedException instead of touching the native
  /// pointer.
  /// </summary>
  [CogDocNone]
  private bool __disposed;
  /// <summary>
  /// Holds a reference to the owning object; it is dropped only on an explicit Dispose, not from
  /// the finalizer path.
  /// </summary>
  [CogDocNone]
  private Object __owner;


  /// <summary>Do not use this constructor.  Its purpose is to support the serialization mechanism.  Use the constructor declared in the defining interface.  </summary>
  /// <param name="info">The serialization information that is passed in by the CLR.</param>
  /// <param name="ctxt">The streaming context that is passed in by the CLR.</param>
  protected CogAcqChargeTransferInterval(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
  {
  }


  /// <summary>
  /// Clears the owner reference before releasing native state, so the owner is not kept alive
  /// through this object afterward.
  /// </summary>
  private void ReleaseOwnerAndNative()
  {
    __owner = null;
    ckf();
  }


  /// <summary>Use this method to populate the input SerializationInfo object with the data needed to serialize the target object.</summary>
  /// <param name="info">The target SerializationInfo object which must be populated with the serialized data.</param>
  /// <param name="ctxt">The streaming context for this serialization. For more information, see the MSDN Help topic System.Runtime.Streaming.StreamingContexts.StreamingContext.</param>
  protected override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
  {
    // Serializing a disposed instance would read released native state, so it is refused.
    if (__disposed)
    {
      throw new ObjectDisposedException("AcqChargeTransferInterval");
    }

    base.GetObjectData(info, ctxt);
  }


  /// <summary>
  /// Every native access goes through here so that use after disposal fails with a managed
  /// exception rather than a stale pointer.
  /// </summary>
  [CogDocNone]
  private unsafe global::ICogAcqChargeTransferInterval* _com()
  {
    if (__disposed)
    {
      throw new ObjectDisposedException("AcqChargeTransferInterval");
    }

    return __ifc;
  }


  /// <summary>See <see cref="System.IDisposable">System.IDisposable</see> and <see cref="Cognex.VisionPro.CogDisposer"/> for additional information on disposing of objects.</summary>
  [HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
  {
    // On an explicit Dispose the managed owner reference may also be touched; from a finalizer
    // only the native release runs, because other managed objects may already be finalized.
    if(disposing)
    {
      ReleaseOwnerAndNative();
    }
    else
    {
      ckf();
    }
  }


  /// <!--*** IMPLEMENTS: System.IDisposable.Dispose ***-->
  /// <summary>See <see cref="System.IDisposable">System.IDisposable</see> and <see cref="Cognex.VisionPro.CogDisposer"/> for additional information on disposing of objects.</summary>
  public sealed override void Dispose()
  {
    // Release first, then suppress finalization, so a throw inside Dispose leaves the finalizer as
    // a fallback.
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }
}
}
