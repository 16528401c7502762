/*
 * Holds a native ICogAcq1394DCAM interface pointer inside a serializable, disposable managed
 * object. Serialization passes straight to CogSerializableObjectBase, with GetObjectData refusing
 * to run once the object is disposed, and _com returns the stored pointer after the same check
 * without creating anything. Explicit disposal clears the owner reference before calling
 * __Dispose__, while the finalizer path calls __Dispose__ only.
 */
#pragma warning disable 1591
using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;


namespace Cognex.VisionPro.Implementation.Internal {
using Runtime = System.Runtime;
  [Serializable()]
  public partial class CogAcq1394DCAM : CogSerializableObjectBase, ICogAcq1394DCAM, Runtime.Serialization.IDeserializationCallback, IDisposable {
    [CogDocNoneAttribute()]
    [NonSerialized()]
    unsafe private global::ICogAcq1394DCAM* __ifc;
    [CogDocNoneAttribute()]
    bool __disposed;
    [CogDocNoneAttribute()]
    object __owner;
    protected CogAcq1394DCAM(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }
    /// <summary>
    /// Dropping __owner first means the disposed wrapper no longer keeps its owning object
    /// reachable; the finalizer path skips this step.
    /// </summary>
    private void __CogAcq1394DCAM__() {
      this.__owner = null;
      this.__Dispose__();
    }
    protected override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) {
      if (this.__disposed) throw new ObjectDisposedException("Acq1394DCAM");
      base.GetObjectData(info, ctxt);
    }
    [CogDocNoneAttribute()]
    unsafe private global::ICogAcq1394DCAM* _com() {
      if (this.__disposed) throw new ObjectDisposedException("Acq1394DCAM");
      return this.__ifc;
    }
    [Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute( Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
      if (disposing) {
        this.__CogAcq1394DCAM__();
      } else {
        this.__Dispose__();
      }
    }
    /// <summary>
    /// SuppressFinalize after Dispose(true) keeps the finalizer from running Dispose(false) later.
    /// </summary>
    public sealed override void Dispose() {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
    ~CogAcq1394DCAM() {
      this.Dispose(false);
    }
  }
}


#pragma warning restore 1591
