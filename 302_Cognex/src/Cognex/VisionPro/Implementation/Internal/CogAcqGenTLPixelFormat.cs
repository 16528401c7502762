/*
 * Wraps a native ICogAcqGenTLPixelFormat pointer in a serializable managed object with a dispose
 * pattern. Code reaches the pointer through _com and serializes through GetObjectData, and both
 * throw ObjectDisposedException once __disposed is true. Dispose() runs Dispose(true), which
 * clears __owner and calls cng, then suppresses finalization. The false path calls only cng.
 */
namespace Cognex.VisionPro.Implementation.Internal
{
  using System;

  using System.Runtime.ExceptionServices;
  using System.Runtime.InteropServices;
  using System.Runtime.Serialization;
  using System.Drawing.Design;
  using System.Security;
  using System.Security.Permissions;

  using Cognex.VisionPro;
  using Cognex.VisionPro.Implementation;

  
  
  [Serializable()]
  public partial class CogAcqGenTLPixelFormat : CogSerializableObjectBase, ICogAcqGenTLPixelFormat, IDeserializationCallback, IDisposable
  {
    /// <summary>
    /// Constructor used in serialization.  Do not access directly.
    /// </summary>
    protected CogAcqGenTLPixelFormat(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
    { }

    /// <summary>
    /// Raw native pointer, kept out of serialized data because an address from one process means
    /// nothing in another.
    /// </summary>
    [CogDocNone]
    [NonSerialized]
    private unsafe global::ICogAcqGenTLPixelFormat* __ifc;

    private void DisposeManaged() {
      __owner = null;
      cng();
    }
    
    /// <summary>
    /// Method used in serialization.  Do not access directly.
    /// </summary>
    protected override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
      // A disposed wrapper is refused here instead of writing state for a released object.
      if (__disposed)
        throw new ObjectDisposedException("AcqGenTLPixelFormat");
      base.GetObjectData(info, ctxt);
    }

    [CogDocNone]
    private unsafe global::ICogAcqGenTLPixelFormat* _com() {
      // This guard makes use after disposal throw instead of handing out the pointer.
      if (__disposed)
        throw new ObjectDisposedException("AcqGenTLPixelFormat");
      return __ifc;
    }

    [CogDocNone]
    private bool __disposed = false;
    [CogDocNone]
    private object __owner = null;

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
    {
      // Explicit disposal also drops the owner reference. The finalizer path runs only cng.
      if (disposing)
        DisposeManaged();
      else
        cng();
    }

    /// <summary>
    /// Sealed, so subclasses change cleanup only through Dispose(bool). After explicit cleanup, the
    /// runtime is told not to finalize this object.
    /// </summary>
    public sealed override void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
