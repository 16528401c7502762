/*
 * Holds a pointer to a native ICogAcqGenTLBuffers interface inside a serializable .NET wrapper
 * with an owner reference. Access to the pointer goes through _com, which refuses once __disposed
 * is set, as serialization does. Explicit disposal clears the owner and then calls
 * ReleaseInterface. The non-disposing path calls only ReleaseInterface. The public Dispose also
 * stops later finalization.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.ExceptionServices;

namespace Cognex.VisionPro.Implementation.Internal
{
  [Serializable]
  public partial class CogAcqGenTLBuffers : CogSerializableObjectBase, ICogAcqGenTLBuffers, IDeserializationCallback, IDisposable
  {
    [CogDocNone]
    private bool __disposed;

    [CogDocNone]
    [NonSerialized]
    private unsafe global::ICogAcqGenTLBuffers* __ifc;

    /// <summary>
    /// DisposeManaged sets this to null, so an explicitly disposed wrapper no longer keeps its
    /// owner reachable.
    /// </summary>
    [CogDocNone]
    private object __owner;

    protected CogAcqGenTLBuffers(SerializationInfo info, StreamingContext ctxt)
      : base(info, ctxt)
    {
    }

    private void DisposeManaged()
    {
      this.__owner = null;
      this.ReleaseInterface();
    }

    protected override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
      if (this.__disposed)
      {
        throw new ObjectDisposedException("AcqGenTLBuffers");
      }
      base.GetObjectData(info, ctxt);
    }

    [CogDocNone]
    private unsafe global::ICogAcqGenTLBuffers* _com()
    {
      if (this.__disposed)
      {
        throw new ObjectDisposedException("AcqGenTLBuffers");
      }
      return this.__ifc;
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        this.DisposeManaged();
      }
      else
      {
        // When disposing is false, this path skips DisposeManaged and leaves __owner alone,
        // because during finalization other managed objects may already be finalized. It only
        // calls ReleaseInterface.
        this.ReleaseInterface();
      }
    }

    public sealed override void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
