/*
 * Wraps a native feature-access pointer for an imaging device in a serializable, disposable
 * object. The pointer is kept out of serialization. Both serializing and fetching the pointer
 * throw ObjectDisposedException once the disposed flag is set. Dispose(true) clears the owner
 * reference and then releases the interface, while Dispose(false) only releases the interface.
 */
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using System;
using System.Runtime.Serialization;
using System.Security;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace Cognex.VisionPro.ImagingDevice.Implementation.Internal
{
  [Serializable]
  public partial class CogImagingDeviceAccess : CogSerializableObjectBase, ICogImagingDeviceAccess, IDeserializationCallback, IDisposable
  {
    /// <summary>
    /// Not serialized, so a deserialized instance holds a null pointer until something assigns it.
    /// </summary>
    [NonSerialized]
    [CogDocNoneAttribute]
    unsafe private ICogFeatureAccessImagingDevice* __ifc;

    [CogDocNoneAttribute]
    private bool __disposed;

    [CogDocNoneAttribute]
    private object __owner;

    protected CogImagingDeviceAccess(SerializationInfo info, StreamingContext ctxt)
      : base(info, ctxt)
    {
    }

    /// <summary>
    /// Used by the explicit-dispose path: the owner reference is dropped before the interface is
    /// released.
    /// </summary>
    private void ReleaseCore()
    {
      __owner = null;
      ReleaseInterface();
    }

    protected override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
      if (__disposed)
      {
        throw new ObjectDisposedException("ImagingDeviceAccess");
      }

      base.GetObjectData(info, ctxt);
    }

    /// <summary>
    /// Returns the raw pointer only while the disposed flag is clear; otherwise throws rather than
    /// hand out the pointer.
    /// </summary>
    [CogDocNoneAttribute]
    unsafe private ICogFeatureAccessImagingDevice* _com()
    {
      if (__disposed)
      {
        throw new ObjectDisposedException("ImagingDeviceAccess");
      }

      return __ifc;
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        ReleaseCore();
        return;
      }

      // With disposing false the owner field is left untouched and only the interface is released.
      ReleaseInterface();
    }

    override public sealed void Dispose()
    {
      Dispose(true);
      // Cleanup has already run, so finalization is suppressed.
      GC.SuppressFinalize(this);
    }
  }
}
