/*
 * Carries one hand-eye calibration progress report from the reporter to event handlers and lets a
 * handler ask for cancellation. The progress value and message are fixed at construction.
 * RequestCancel sets a flag that starts false, and the reporter reads it back through
 * CancelRequested after the handlers return. Once the object is disposed, the message reference is
 * dropped and every accessor throws ObjectDisposedException.
 */
namespace Cognex.VisionPro3D {
    using System;
    
[Serializable()]
public class Cog3DHandEyeCalibrationProgressEventArgs : EventArgs, IDisposable {
    [NonSerialized()]
    private bool mIsDisposed;
    
    private double mProgress;
    
    private bool mCancelRequested;
    
    private string mMessage;

    /// <summary>
    /// Progress is stored as given, with no range check, and message may be null.
    /// </summary>
    public Cog3DHandEyeCalibrationProgressEventArgs(double progress, string message) {

        this.mIsDisposed = false;
        mProgress = progress;
        mCancelRequested = false;
        mMessage = message;
    }

    ~Cog3DHandEyeCalibrationProgressEventArgs() {
        this.Dispose(false);
    }
    
  private void _Dispose() {
    this.ReleaseResources();
  }
  
  /// <summary>
  /// Clears the message only on the first release. The flag is set on every call, so repeated
  /// disposal is harmless.
  /// </summary>
  private void ReleaseResources() {
    if ((this.mIsDisposed == false)) {
          this.mMessage = null;
    }
    this.mIsDisposed = true;
  }
  
    public double Progress {
        get {
            if ((this.mIsDisposed == true)) {
                throw new System.ObjectDisposedException("Progress");
            }
            return this.mProgress;
      }
    }

    public string Message {
        get {
            if ((this.mIsDisposed == true)) {
                throw new System.ObjectDisposedException("Message");
            }
            return this.mMessage;
      }
    }

    public bool CancelRequested {
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
        get {
            if ((this.mIsDisposed == true)) {
                throw new System.ObjectDisposedException("CancelRequested");
            }
            return this.mCancelRequested;
      }
    }
    
    /// <summary>
    /// Only sets the flag; nothing is stopped here, and no member shown can clear the flag once it
    /// is set.
    /// </summary>
    public void RequestCancel() {
      if ((this.mIsDisposed == true)) {
        throw new System.ObjectDisposedException("RequestCancel");
      }
      this.mCancelRequested = true;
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
