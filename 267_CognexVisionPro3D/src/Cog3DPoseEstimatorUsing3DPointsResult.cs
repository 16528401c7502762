/*
 * Holds the outcome of a 3D-point pose estimation: the rigid transform from model space to
 * physical 3D space and the residuals measured in physical 3D. The copy constructor builds a new
 * transform from the other's transform and shares the residual object. All accessors, including
 * ToString, throw ObjectDisposedException after disposal.
 */
namespace Cognex.VisionPro3D {
    using System;
    using System.Runtime.Serialization;

    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation;
    
[Serializable()]
public class Cog3DPoseEstimatorUsing3DPointsResult : CogSerializableObjectBase , IDisposable {
    
  [NonSerialized()]
  private bool mIsDisposed;

    private Cog3DTransformRigid mPhys3DFromModel3D;

    private Cog3DResiduals mResidualsPhys3D;
    
  protected Cog3DPoseEstimatorUsing3DPointsResult(SerializationInfo info, 
                                                  StreamingContext ctxt) : 
          base(info, ctxt) {
    
    this.mIsDisposed = false;
    mPhys3DFromModel3D = null;
  }

  /// <summary>
  /// Since mIsDisposed was just cleared, the check reduces to rejecting a disposed source. Reading
  /// other's properties afterward would also throw for a disposed source.
  /// </summary>
  public Cog3DPoseEstimatorUsing3DPointsResult(Cog3DPoseEstimatorUsing3DPointsResult other) : 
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
      Cog3DResiduals resPhys = other.ResidualsPhys3D;
      this.mResidualsPhys3D = resPhys;
  }

  ~Cog3DPoseEstimatorUsing3DPointsResult() {
    this.Dispose(false);
  }
  
  private void _Dispose() {
    this.ReleaseResources();
  }
  
  /// <summary>
  /// Drops only the pose on the first release. The residual field keeps its object, and the flag
  /// makes later calls skip the clear.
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

  public Cog3DResiduals ResidualsPhys3D {
    get {
      if ((this.mIsDisposed == true)) {
        throw new System.ObjectDisposedException("ResidualsPhys3D");
      }
        return this.mResidualsPhys3D;
    }
  }

  /// <summary>
  /// Lists the pose first, then the residuals on a new line. If either is null, its ToString call
  /// throws NullReferenceException.
  /// </summary>
  public override string ToString() {
    if ((this.mIsDisposed == true)) {
      throw new System.ObjectDisposedException("ToString");
      }
      return "Phys3DFromModel3D: " + Phys3DFromModel3D.ToString() + System.Environment.NewLine + "ResidualsPhys3D: " + ResidualsPhys3D.ToString();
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
