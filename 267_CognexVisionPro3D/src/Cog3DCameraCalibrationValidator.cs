/*
 * Wraps one natively allocated block of camera-calibration validation parameters and ties its
 * lifetime to this managed object. Both constructors allocate the block the same way and
 * initialize it with the default feature-position constraints. The deserialization constructor
 * then overwrites the block's contents from the SerializationInfo under the key
 * "cc3DValidateCameraCalibParams", and GetObjectData writes them back under the same key. Internal
 * callers reach the block through GetNORBELOR, which refuses a disposed or unallocated object.
 * Dispose and the finalizer both end in ReleaseResources, which frees the block once and marks the
 * object disposed.
 */
namespace Cognex.VisionPro3D {
    // Validates a camera calibration.

    using System;
    using System.Runtime.Serialization;
    
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation;
    
[Serializable()]
public class Cog3DCameraCalibrationValidator : CogSerializableObjectBase, System.IDisposable {

    [NonSerialized()]
    private bool mIsDisposed;
    
    [NonSerialized()]
    private unsafe cc3DValidateCameraCalibParams* mNorbelorPtr;
    
    /// <summary>
    /// Returns the native pointer to other internal code. A null pointer arises only when the
    /// native allocation in a constructor returned null, and it is reported as an internal error
    /// instead of being handed out.
    /// </summary>
    internal unsafe cc3DValidateCameraCalibParams* GetNORBELOR() {
      if (this.mIsDisposed) {
        throw new System.ObjectDisposedException("GetNORBELOR");
      }
      cc3DValidateCameraCalibParams* result = this.mNorbelorPtr;
      if ((result == ((cc3DValidateCameraCalibParams*)(0)))) {
        throw new Cog3DInternalErrorException("Internal error");
      }
      return result;
    }
    
  protected unsafe Cog3DCameraCalibrationValidator(SerializationInfo info, 
          StreamingContext ctxt) : 
          base(info, ctxt) {
    
    this.mIsDisposed = false;
    mNorbelorPtr = (( cc3DValidateCameraCalibParams*)(0));
    // Allocates 4 bytes, the same size ReleaseResources later passes to delete, so the allocation
    // size and the free size must be changed together.
    cc3DValidateCameraCalibParams* paramsMemory = (  cc3DValidateCameraCalibParams*)global::Module1.@new(4UL);
    bool paramsDone = false;
    cc3DValidateCameraCalibParams* validateParams;
    try {
      if ((paramsMemory != ((cc3DValidateCameraCalibParams*)(0)))) {
        validateParams = global::Module1.NewValidateCameraCalibParams(paramsMemory, global::cc3DValidateCameraCalibDefs.FeaturePositionsConstraints.eDefault);
        paramsDone = true;
      }
      else {
        validateParams = ((cc3DValidateCameraCalibParams*)(0));
        paramsDone = true;
      }
    }
    finally {
      // This frees the raw memory only when the initializer threw; on success, ownership moves to
      // mNorbelorPtr.
      if ((paramsDone == false)) {
        global::Module1.delete(((void*)(paramsMemory)), 4UL);
      }
    }
    mNorbelorPtr = validateParams;
    // Runs after mNorbelorPtr is set, so the restored values land in the freshly initialized
    // block. The key string must match the one GetObjectData stores.
    global::Module1.RestoreValidateCameraCalibParams(((string)("cc3DValidateCameraCalibParams")), mNorbelorPtr, info, ctxt);
    // Keeps this object reachable until the native restore returns, so the finalizer cannot free
    // the block while the call still uses it.
    System.GC.KeepAlive(this);
  }
  
    public unsafe Cog3DCameraCalibrationValidator() {
        this.mIsDisposed = false;
        mNorbelorPtr = (( cc3DValidateCameraCalibParams*)(0));
        cc3DValidateCameraCalibParams* paramsMemory = (  cc3DValidateCameraCalibParams*)global::Module1.@new(4UL);
        bool paramsDone = false;
        cc3DValidateCameraCalibParams* validateParams;
        try {
            if ((paramsMemory != ((cc3DValidateCameraCalibParams*)(0)))) {
                validateParams = global::Module1.NewValidateCameraCalibParams(paramsMemory, global::cc3DValidateCameraCalibDefs.FeaturePositionsConstraints.eDefault);
                paramsDone = true;
            }
            else {
                validateParams = ((cc3DValidateCameraCalibParams*)(0));
                paramsDone = true;
            }
        }
        finally {
            if ((paramsDone == false)) {
                global::Module1.delete(((void*)(paramsMemory)), 4UL);
            }
        }
        mNorbelorPtr = validateParams;
    }

    ~Cog3DCameraCalibrationValidator() {
        this.Dispose(false);
    }
    
    private void _Dispose() {
        this.ReleaseResources();
    }
    
    /// <summary>
    /// Frees the block only on the first call. Later calls see mIsDisposed set and skip the delete,
    /// so disposing twice, or disposing and then finalizing, frees the block once.
    /// </summary>
    private unsafe void ReleaseResources() {
        if ((this.mIsDisposed != true)) {
            cc3DValidateCameraCalibParams* validateParams;
            validateParams = mNorbelorPtr;
            if ((validateParams != ((cc3DValidateCameraCalibParams*)(0)))) {
                global::Module1.delete(((void*)(validateParams)), 4UL);
            }
            mNorbelorPtr = (( cc3DValidateCameraCalibParams*)(0));
        }
        this.mIsDisposed = true;
    }
    
    protected override unsafe void GetObjectData(SerializationInfo info, 
          StreamingContext ctxt) {
      if (this.mIsDisposed) {
        throw new System.ObjectDisposedException("GetObjectData");
      }
      base.GetObjectData(info, ctxt);
      // Reads the field directly rather than through GetNORBELOR, so the disposed check above is
      // the only guard before the native store.
      global::Module1.StoreValidateCameraCalibParams(((string)("cc3DValidateCameraCalibParams")), mNorbelorPtr, info, ctxt);
      System.GC.KeepAlive(this);
    }
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
    
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
        // Both branches end in ReleaseResources, so explicit disposal and finalization release the
        // same native block.
        if (disposing) {
            this._Dispose();
        }
        else {
            this.ReleaseResources();
        }
    }
    /// <summary>
    /// Destructor for the object.
    /// </summary>
    public void Dispose() {
      this.Dispose(true);
      // After an explicit dispose, suppressing finalization avoids a second release pass from the
      // finalizer.
      System.GC.SuppressFinalize(this);
    }
  
}
}
