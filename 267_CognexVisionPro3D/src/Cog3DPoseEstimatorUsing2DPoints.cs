/*
 * Holds the 3D model points for pose estimation from 2D image points. The points live in a
 * Cog3DVect3Collection that the default constructor creates empty, the copy constructor rebuilds
 * from another estimator, and the PointsModel3D setter replaces. Disposal drops the reference and
 * makes the property throw ObjectDisposedException.
 */
namespace Cognex.VisionPro3D {
    // Estimates the 3D pose of a known model from a set of corresponding points in images.

    using System;
    using System.Runtime.Serialization;
    
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation;
    
[Serializable()]
public class Cog3DPoseEstimatorUsing2DPoints : CogSerializableObjectBase , IDisposable {
    
    [NonSerialized()]
    private bool mIsDisposed;

    private Cog3DVect3Collection mModelPoints;
    
  protected Cog3DPoseEstimatorUsing2DPoints(SerializationInfo info, 
                                            StreamingContext ctxt) : 
          base(info, ctxt) {
    
    this.mIsDisposed = false;
    mModelPoints = null;
  }

  /// <summary>
  /// mIsDisposed was just set to false, so the check effectively tests only whether other is
  /// disposed. A new collection object is built from the other's points, so the two estimators do
  /// not share the same collection object.
  /// </summary>
  public Cog3DPoseEstimatorUsing2DPoints(Cog3DPoseEstimatorUsing2DPoints other) : 
          base() {
    this.mIsDisposed = false;
    mModelPoints = null;
    if ((other == null)) {
      throw new System.ArgumentNullException("other");
    }
    if ((!(this.mIsDisposed) 
                && other.mIsDisposed)) {
      throw new System.ObjectDisposedException("other");
    }
    this.mModelPoints = new Cog3DVect3Collection(other.PointsModel3D);
  }

    public Cog3DPoseEstimatorUsing2DPoints() {

        this.mIsDisposed = false;
        mModelPoints = null;
        mModelPoints = new Cog3DVect3Collection();
    }

    ~Cog3DPoseEstimatorUsing2DPoints() {
        this.Dispose(false);
    }
    
  private void _Dispose() {
    this.ReleaseResources();
  }
  
  /// <summary>
  /// Clears the points only on the first call. The flag is set each time, so repeated disposal is
  /// harmless.
  /// </summary>
  private void ReleaseResources() {
    if ((this.mIsDisposed == false)) {
          this.mModelPoints = null;
    }
    this.mIsDisposed = true;
  }
  
    public Cog3DVect3Collection PointsModel3D {
        get {
            if ((this.mIsDisposed == true)) {
                throw new System.ObjectDisposedException("PointsModel3D");
            }
            return this.mModelPoints;
        }
        // Null is rejected with ArgumentNullException. Any other value is kept by reference, so
        // later changes the caller makes to that collection show through this estimator.
        set {
            if ((this.mIsDisposed == true)) {
                throw new System.ObjectDisposedException("PointsModel3D");
            }
            if ((value == null)) {
                throw new System.ArgumentNullException("PointsModel3D");
            }
            this.mModelPoints = (( Cognex.VisionPro3D.Cog3DVect3Collection)(value));
        }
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
