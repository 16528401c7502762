/*
 * Holds the hand-eye calibration run parameters in a native block and merges progress from two
 * phases into a single 0-to-1 progress event. The feature-extraction phase reports through
 * FeaturesExtractionProgressReport and fills the 0 to 0.3 range, counting processed images against
 * mNumOfImages. The calibration phase reports through HandEyeCalibrationProgressReport and fills
 * 0.3 to 1. Each report builds a fresh event args object, raises HandEyeCalibrationProgress, and
 * turns a handler's RequestCancel into a cancel signal for the running phase. Static helpers
 * convert rectangles between CogRectangle and the native rectangle type.
 */
namespace Cognex.VisionPro3D {
    // Calibrate hand-eye transform (the pose of the camera coordinate frame in the
    // robot coordinate frame) from a set of calibration plate images and a corresponding
    // set of robot poses.

    using System;
    using System.Runtime.CompilerServices;
    
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation;
    
[Serializable()]
public partial class Cog3DHandEyeCalibrator : CogSerializableObjectBase , IDisposable {
    
    [NonSerialized()]
    private bool mIsDisposed;
    
    [NonSerialized()]
    private unsafe cc3DHandEyeCalibrationRunParams* mNorbelorPtr;
    
    [NonSerialized()]
    private CogRectangle mPlateRectangleForResidualComputing;
    
    [NonSerialized()]
    private int mNumOfImages;
    
    [NonSerialized()]
    private int mNumOfProcessedImages;

    /// <summary>
    /// Backing delegate for the event. It is not serialized, so a deserialized calibrator starts
    /// with no subscribers.
    /// </summary>
    [NonSerialized()]
    private Cog3DHandEyeCalibrationProgressEventHandler HandEyeCalibrationProgressEvent;
    
    /// <summary>
    /// A null CogRectangle produces a default-initialized native rectangle instead of throwing;
    /// otherwise the X, Y, width and height are copied. The same pointer is returned so the call
    /// can be used inline.
    /// </summary>
    internal static unsafe global::NativeRectangle* ToNORBELORRectangle(global::NativeRectangle* norbelorRect, CogRectangle cogRect) {
        if ((cogRect == null)) {
            global::Module1.InitRectangle(norbelorRect);
            return norbelorRect;
        }

        global::Module1.InitRectangle(norbelorRect, cogRect.X, cogRect.Y, cogRect.Width, cogRect.Height);
        return norbelorRect;
    }

    /// <summary>
    /// Writes into the existing CogRectangle when there is one. When cogRect is null, it stays null
    /// if the native rectangle is null; otherwise a new CogRectangle is created and assigned
    /// through the ref parameter before the origin and size are copied.
    /// </summary>
    internal static unsafe void FromNORBELORRectangle(global::NativeRectangle* norbelorRect, ref CogRectangle cogRect) {
        if ((cogRect == null)) {
            if (global::Module1.IsRectangleNull(norbelorRect)) {
                return;
            }
            cogRect = new CogRectangle();
        }
        double* y = global::Module1.PairY(global::Module1.RectangleOrigin(norbelorRect));
        double* x = global::Module1.PairX(global::Module1.RectangleOrigin(norbelorRect));
        cogRect.SetXYWidthHeight(*x, *y, global::Module1.RectangleWidth(norbelorRect), global::Module1.RectangleHeight(norbelorRect));
    }

    public event Cog3DHandEyeCalibrationProgressEventHandler HandEyeCalibrationProgress {
        // Add and remove lock on this instance, so concurrent subscriptions cannot lose each
        // other's delegates in Combine or Remove.
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        add {
            this.HandEyeCalibrationProgressEvent = ((Cog3DHandEyeCalibrationProgressEventHandler)(System.Delegate.Combine(this.HandEyeCalibrationProgressEvent, value)));
        }
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        remove {
            this.HandEyeCalibrationProgressEvent = ((Cog3DHandEyeCalibrationProgressEventHandler)(System.Delegate.Remove(this.HandEyeCalibrationProgressEvent, value)));
        }
    }
    [System.Runtime.CompilerServices.SpecialName()]
    protected void raise_HandEyeCalibrationProgress(object value0, Cog3DHandEyeCalibrationProgressEventArgs value1) {
        // Copying the delegate to a local before the null check means a concurrent remove cannot
        // make the call target null between the check and the call.
        Cog3DHandEyeCalibrationProgressEventHandler handler = this.HandEyeCalibrationProgressEvent;
        if ((handler != null)) {
            handler(value0, value1);
    }
    }

    protected virtual void OnHandEyeCalibrationProgress(Cog3DHandEyeCalibrationProgressEventArgs evntArgs) {
      if (this.mIsDisposed) {
        throw new System.ObjectDisposedException("OnHandEyeCalibrationProgress");
      }
      this.raise_HandEyeCalibrationProgress(this, evntArgs);
    }
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal bool HandEyeCalibrationProgressReport(double dFraction) {
      double progress;
      Cog3DHandEyeCalibrationProgressEventArgs evntProgress;
      double val = dFraction;
      if ((this.mNumOfImages > 0)) {
        val = ((dFraction * 0.7) + 0.3);
      }
    progress = val;
    evntProgress = new Cog3DHandEyeCalibrationProgressEventArgs(progress, "Progress of hand-eye calibration ");
    this.OnHandEyeCalibrationProgress(evntProgress);
    return (evntProgress.CancelRequested == false);
    }

  internal unsafe cc3DHandEyeCalibrationRunParams* GetNORBELOR() {
    if (this.mIsDisposed) {
      throw new System.ObjectDisposedException("GetNORBELOR");
  }
    cc3DHandEyeCalibrationRunParams* result = this.mNorbelorPtr;
    if ((result == ((cc3DHandEyeCalibrationRunParams*)(0)))) {
      throw new Cog3DInternalErrorException("Internal error.");
  }
    return result;
  }

    ~Cog3DHandEyeCalibrator() {
        this.Dispose(false);
    }

    private void _Dispose() {
        this.ReleaseResources();
    }

    public CogRectangle PlateRectangleForResidualComputing {
        get {
            if (this.mIsDisposed) {
                throw new System.ObjectDisposedException("PlateRectangleForResidualComputing");
            }
            return this.mPlateRectangleForResidualComputing;
        }
        set {
            if (this.mIsDisposed) {
                throw new System.ObjectDisposedException("PlateRectangleForResidualComputing");
            }
            // Stores the caller's reference as is, not a copy, then calls UpdateNORBELORRunParams.
            this.mPlateRectangleForResidualComputing = (( Cognex.VisionPro.CogRectangle)(value));
            this.UpdateNORBELORRunParams();
        }
    }

    /// <summary>
    /// Throws for a disposed calibrator or a null delegate; it returns nothing and only guards
    /// callers.
    /// </summary>
    private void CheckDelegate(CogHandEyeCalibrationProgressDelegate pProgressDelegate) {
        if (this.mIsDisposed) {
            throw new System.ObjectDisposedException("CheckDelegate");
        }
        if ((pProgressDelegate == null)) {
            throw new System.InvalidOperationException("Progress callback delegate is NULL");
        }
    }

    /// <summary>
    /// Counts one more processed image per call and reports processed * 0.3 / mNumOfImages. For
    /// example, the 2nd of 4 images gives 0.15, and the 4th reaches 0.3. With mNumOfImages at zero,
    /// it reports 0. A handler's cancel request is forwarded to the extraction event args.
    /// </summary>
    private void FeaturesExtractionProgressReport(object sender, Cog3DFeaturesExtractedEventArgs e) {
      string msg;
      double progress;
      Cog3DHandEyeCalibrationProgressEventArgs evntProgress;
        int poseIndex = e.PoseIndex;
        int cameraIndex = e.CameraIndex;
        msg = "Finish extracting features for image of pose " + poseIndex.ToString() + " camera " + cameraIndex.ToString();
    mNumOfProcessedImages = (mNumOfProcessedImages + 1);
    progress = 0;
    if ((mNumOfImages > 0)) {
      progress = (((double)(mNumOfProcessedImages) * 0.3) / mNumOfImages);
  }
    evntProgress = new Cog3DHandEyeCalibrationProgressEventArgs(progress, msg);
    (this).OnHandEyeCalibrationProgress(evntProgress);
    if (evntProgress.CancelRequested) {
      e.RequestCancel();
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
