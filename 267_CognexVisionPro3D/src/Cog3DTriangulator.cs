/*
 * Carries no state beyond a disposed flag. The copy constructor only validates its argument, and
 * disposal, whether explicit or by the finalizer, only marks the object disposed.
 */
namespace Cognex.VisionPro3D {
    // The Cog3DTriangulator is used to recover the 3d coordinates of a point from its
    // projections on two or more 2d images. 

    using System;
    using System.Runtime.Serialization;
    
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation;

[Serializable()]
public class Cog3DTriangulator : CogSerializableObjectBase, System.IDisposable {

    [NonSerialized()]
    private bool mIsDisposed;

  protected Cog3DTriangulator(SerializationInfo info, 
                              StreamingContext ctxt) : 
          base(info, ctxt) {
    
    mIsDisposed = false;
  }

  /// <summary>
  /// Nothing is copied from other; the constructor only rejects a null or disposed source.
  /// mIsDisposed is false at the check, so only other's flag decides.
  /// </summary>
  public Cog3DTriangulator(Cog3DTriangulator other) : base() {
    this.mIsDisposed = false;
    if ((other == null)) {
      throw new System.ArgumentNullException("other");
    }
    if ((!(this.mIsDisposed) 
                && other.mIsDisposed)) {
      throw new System.ObjectDisposedException("other");
    }
  }

    public Cog3DTriangulator() {
        mIsDisposed = false;
    }

    ~Cog3DTriangulator() {
        this.Dispose(false);
    }

    private void _Dispose() {
        this.ReleaseResources();
    }

    /// <summary>
    /// No resources are held, so release only sets the flag, and calling it again has no further
    /// effect.
    /// </summary>
    private void ReleaseResources() {
        this.mIsDisposed = true;
    }
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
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
      System.GC.SuppressFinalize(this);
    }
    
}
}
