/*
 * Holds the outcome of a 2D-point pose estimation: the rigid transform from model space to
 * physical 3D space, plus two residual sets. One residual set is measured in raw 2D image
 * coordinates and the other in physical 3D. The internal constructor takes the three values by
 * reference. The copy constructor builds a new transform from the other's transform but shares its
 * residual objects. All accessors, including ToString, throw ObjectDisposedException after
 * disposal.
 */
namespace Cognex.VisionPro3D {
    using System;
    using System.Runtime.Serialization;

    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation;
    
[Serializable()]
public class Cog3DPoseEstimatorUsing2DPointsResult : CogSerializableObjectBase , IDisposable {
    
  [NonSerialized()]
  private bool mIsDisposed;

    private Cog3DTransformRigid mPhys3DFromModel3D;

    private Cog3DResiduals mResidualsRaw2D;

    private Cog3DResiduals mResidualsPhys3D;
    
  protected Cog3DPoseEstimatorUsing2DPointsResult(SerializationInfo info, 
                                                  StreamingContext ctxt) : 
          base(info, ctxt) {
    
    this.mIsDisposed = false;
    mPhys3DFromModel3D = null;
  }

  /// <summary>
  /// The disposed test on this object is always false at that point, so only other's state matters.
  /// Reading other's properties would also throw if other were disposed.
  /// </summary>
  public Cog3DPoseEstimatorUsing2DPointsResult(Cog3DPoseEstimatorUsing2DPointsResult other) : 
          base() {
    this.mIsDisposed = false;
    mPhys3DFromModel3D = null;
    if ((other == null)) {
      throw new System.ArgumentNullException("other");
    }
    if ((!(this.mIsDisposed) 
                && other.mIsDisposed)) {
      throw new System.ObjectDisposedException("other");
    }
    this.mPhys3DFromModel3D = new Cog3DTransformRigid(other.Phys3DFromModel3D);
      Cog3DResiduals resRaw = other.ResidualsRaw2D;
      this.mResidualsRaw2D = resRaw;
      Cog3DResiduals resPhys3D = other.ResidualsPhys3D;
      this.mResidualsPhys3D = resPhys3D;
  }

  /// <summary>
  /// Keeps the given references without copying them or checking for null, so changes the caller
  /// later makes to these objects show through this result.
  /// </summary>
  internal Cog3DPoseEstimatorUsing2DPointsResult(Cog3DTransformRigid pose, Cog3DResiduals residuals2D, Cog3DResiduals residuals3D) {
            this.mIsDisposed = false;
            mPhys3DFromModel3D = pose;
            mResidualsRaw2D = residuals2D;
            mResidualsPhys3D = residuals3D;
  }

  ~Cog3DPoseEstimatorUsing2DPointsResult() {
    this.Dispose(false);
  }
  
  private void _Dispose() {
    this.ReleaseResources();
  }
  
  /// <summary>
  /// Only the pose reference is dropped. The residual fields keep their objects even after
  /// disposal, though their getters throw.
  /// </summary>
  private void ReleaseResources() {
    if ((this.mIsDisposed == false)) {
          this.mPhys3DFromModel3D = null;
    }
    this.mIsDisposed = true;
  }

  public Cog3DTransformRigid Phys3DFromModel3D {
    get {
      if ((this.mIsDisposed == true)) {
        throw new System.ObjectDisposedException("Phys3DFromModel3D");
      }
       return this.mPhys3DFromModel3D;
    }
  }

  public Cog3DResiduals ResidualsRaw2D {
    get {
      if ((this.mIsDisposed == true)) {
        throw new System.ObjectDisposedException("ResidualsRaw2D");
      }
        return this.mResidualsRaw2D;
    }
  }

  public Cog3DResiduals ResidualsPhys3D {
    get {
      if ((this.mIsDisposed == true)) {
        throw new System.ObjectDisposedException("ResidualsPhys3D");
      }
        return this.mResidualsPhys3D;
    }
  }

  /// <summary>
  /// Output order is the pose, then the physical 3D residuals, then the raw 2D residuals. If any of
  /// the three is null, the ToString call on it throws NullReferenceException.
  /// </summary>
  public override string ToString() {
    if ((this.mIsDisposed == true)) {
      throw new System.ObjectDisposedException("ToString");
    }
      Cog3DResiduals residualsRaw2D = ResidualsRaw2D;
      Cog3DResiduals residualsPhys3D = ResidualsPhys3D;
      return "Phys3DFromModel3D: " + Phys3DFromModel3D.ToString() + System.Environment.NewLine + "ResidualsPhys3D: " + residualsPhys3D.ToString() +
             System.Environment.NewLine + "ResidualsRaw2D " + residualsRaw2D.ToString();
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
