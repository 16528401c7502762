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
/// <include file='Doc/en/AcqExposure.xml' path='CogDoc/Members/Member[@name="CogAcqExposure"]/*' />
[Serializable()]
public partial class CogAcqExposure : CogSerializableObjectBase, ICogAcqExposure, IDeserializationCallback, System.IDisposable
{
  /// <summary>
  /// Not serialized; a deserialized instance has no native interface until one is attached.
  /// </summary>
  [NonSerialized]
  [CogDocNone]
  private unsafe global::ICogAcqExposure* __ifc;
  /// <summary>
  /// When true, native access and serialization throw ObjectDisposedException.
  /// </summary>
  [CogDocNone]
  private bool __disposed;
  /// <summary>
  /// Owner reference; cleared only on an explicit Dispose.
  /// </summary>
  [CogDocNone]
  private Object __owner;


  /// <summary>Do not use this constructor.  Its purpose is to support the serialization mechanism.  Use the constructor declared in the defining interface.  </summary>
  /// <param name="info">The serialization information that is passed in by the CLR.</param>
  /// <param name="ctxt">The streaming context that is passed in by the CLR.</param>
  protected CogAcqExposure(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
  {
  }


  /// <summary>
  /// The owner is dropped before the native release.
  /// </summary>
  private void ReleaseOwnerAndNative()
  {
    __owner = null;
    ckn();
  }


  /// <summary>Use this method to populate the input SerializationInfo object with the data needed to serialize the target object.</summary>
  /// <param name="info">The target SerializationInfo object which must be populated with the serialized data.</param>
  /// <param name="ctxt">The streaming context for this serialization. For more information, see the MSDN Help topic System.Runtime.Streaming.StreamingContexts.StreamingContext.</param>
  protected override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
  {
    // A disposed instance cannot be serialized.
    if (__disposed)
    {
      throw new ObjectDisposedException("AcqExposure");
    }

    base.GetObjectData(info, ctxt);
  }


  /// <summary>
  /// Guards every native access against use after disposal.
  /// </summary>
  [CogDocNone]
  private unsafe global::ICogAcqExposure* _com()
  {
    if (__disposed)
    {
      throw new ObjectDisposedException("AcqExposure");
    }

    return __ifc;
  }


  /// <summary>See <see cref="System.IDisposable">System.IDisposable</see> and <see cref="Cognex.VisionPro.CogDisposer"/> for additional information on disposing of objects.</summary>
  [HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
  {
    // Managed references are touched only on an explicit Dispose, never from the finalizer.
    if(disposing)
    {
      ReleaseOwnerAndNative();
    }
    else
    {
      ckn();
    }
  }


  /// <!--*** IMPLEMENTS: System.IDisposable.Dispose ***-->
  /// <summary>See <see cref="System.IDisposable">System.IDisposable</see> and <see cref="Cognex.VisionPro.CogDisposer"/> for additional information on disposing of objects.</summary>
  public sealed override void Dispose()
  {
    // Release first, then suppress finalization to avoid a second release.
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }
}
}
