/*
 * Wraps native objects reached through Module1 in managed IDisposable classes: a pel root held
 * through addRef and release calls, a class factory, a cancellation token over a native thread and
 * attention tag, and a flex run-parameter object behind a native interface pointer. Each of these
 * four routes Dispose() into Dispose(true) and then calls GC.SuppressFinalize. Native status codes
 * are tested by their sign bit, and negative ones go to cfThrowExceptionOnFailure. Alongside them
 * sit a serializable width, height and pixel array record that infers a COM pixel type, and
 * serializable exception types that all derive from CogException.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Threading;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Internal;
using Cognex.VisionPro.PMAlign;
using Cognex.VisionPro.PMAlign.CogPMAlignFlex;
using Cognex.VisionPro.PMAlign.Implementation;
using Cognex.VisionPro.PMAlign.Implementation.Internal;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using std;

/// <summary>
/// Holds at most one reference on a native cc_PelRoot, taken with cc_PelRoot_addRef and given back
/// in ReleasePelRoot; a null pointer is allowed and simply means nothing is held.
/// </summary>
internal class CogDisposablePelRoot : IDisposable
{
  /// <summary>
  /// Either null or a pointer this instance has called addRef on exactly once; every path that
  /// replaces or drops it goes through ReleasePelRoot first.
  /// </summary>
  private unsafe cc_PelRoot* mPelRoot;

  public unsafe CogDisposablePelRoot(cc_PelRoot* pelRoot)
  {
    // The reference is added before the pointer is stored, so the holder owns a reference from the
    // moment it exists; null skips the call.
    if (pelRoot != null)
      Module1.cc_PelRoot_addRef(pelRoot);
    this.mPelRoot = pelRoot;
  }

  private void DisposeManaged()
  {
    this.ReleasePelRoot();
  }

  private unsafe void ReleasePelRoot()
  {
    // The field is read into a local and checked for null, so calling this with nothing held does
    // nothing. The root is destructed only when cc_PelRoot_release returns zero; any nonzero
    // result leaves it in place.
    cc_PelRoot* mPelRoot = this.mPelRoot;
    if (mPelRoot != null && Module1.cc_PelRoot_release(mPelRoot) == 0)
      Module1.cc_PelRoot_destruct(this.mPelRoot);
    // Nulling the field makes repeated release harmless: Dispose twice, or Dispose after
    // Init(null), finds nothing to release.
    this.mPelRoot = null;
  }

  /// <summary>
  /// Takes a reference on the new root and releases the one held before storing it.
  /// </summary>
  public unsafe void Init(cc_PelRoot* pelRoot)
  {
    // The new reference is taken before the old one is given back. If pelRoot is the pointer
    // already held and the order were reversed, the release could return zero and destruct the
    // root just before it is stored again.
    if (pelRoot != null)
      Module1.cc_PelRoot_addRef(pelRoot);
    this.ReleasePelRoot();
    this.mPelRoot = pelRoot;
  }

  /// <summary>
  /// Returns the stored pointer without adding a reference, so callers must not keep it past this
  /// holder's Dispose or next Init; after Dispose it returns null.
  /// </summary>
  public unsafe cc_PelRoot* Root()
  {
    return this.mPelRoot;
  }

  [HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
  {
    // Both values of disposing release the native reference, because the holder owns nothing
    // managed that needs separate handling; the nulled field keeps a second pass from releasing
    // twice.
    if (disposing)
    {
      this.ReleasePelRoot();
    }
    else
    {
      this.ReleasePelRoot();
    }
  }

  public void Dispose()
  {
    this.Dispose(true);
    GC.SuppressFinalize((object) this);
  }
}

namespace Cognex.VisionPro.Implementation.Internal
{
  [CogDocNone]
  public partial class ccComFactory : IDisposable
  {
    private unsafe IClassFactory* _ClassFactory;
    private unsafe _GUID* _ComIID;

    private void DisposeManaged()
    {
      this.ReleaseFactory();
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // ReleaseFactory runs whether disposing is true or false, so Dispose() and a finalizer reach
      // the same release step.
      if (disposing)
      {
        this.ReleaseFactory();
      }
      else
      {
        this.ReleaseFactory();
      }
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize((object) this);
    }
  }

  /// <summary>
  /// Carries width, height and pixel array through .NET serialization under the keys Width, Height
  /// and PixelData; the protected constructor and GetObjectData must use identical keys, or
  /// GetInt32 and GetValue fail when reading back.
  /// </summary>
  [Serializable]
  [CogDocNone]
  internal class CogPersistedPixelData : ISerializable
  {
    private int _width;
    private int _height;
    /// <summary>
    /// Any array type is accepted; VarType works from its element size in bytes times its length,
    /// not from the element type name, so float[] counts as four-byte pixels like int[].
    /// </summary>
    private Array _pixels;

    protected CogPersistedPixelData(SerializationInfo info, StreamingContext ctxt)
    {
      this._width = info.GetInt32("Width");
      this._height = info.GetInt32("Height");
      // The array comes back with the element type it was written with; VarType divides its byte
      // size by width times height, so the three values only make sense together.
      this._pixels = (Array) info.GetValue("PixelData", typeof (Array));
    }

    public VarEnum VarType
    {
      get
      {
        // Bytes per pixel is the array's total bytes over width times height. Example: width 4 and
        // height 2 give 8 pixels; ushort[8] holds 16 bytes, 16 / 8 = 2, so VT_UI2; int[8] gives 4
        // and VT_UI4; double[8] gives 8 and throws.
        int num = this._height * this._width;
        // A zero pixel count skips the division, which would otherwise divide by zero, and reports
        // VT_UI1 without looking at the array.
        if (num != 0)
        {
          // Integer division truncates, so an array shorter than one byte per pixel gives 0 and
          // is treated as one-byte; a ratio of 3 or above 4 throws.
          switch (this._pixels.Length * Marshal.SizeOf(this._pixels.GetType().GetElementType()) / num)
          {
            case 0:
            case 1:
              return VarEnum.VT_UI1;
            case 2:
              return VarEnum.VT_UI2;
            case 4:
              return VarEnum.VT_UI4;
            default:
              throw new ArrayTypeMismatchException("Persisted pixels cannot be larger than 4 bytes each.");
          }
        }
        else
          return VarEnum.VT_UI1;
      }
    }

    /// <summary>
    /// Writes the same three keys the protected constructor reads; the array is stored as an
    /// object, so its element type is kept and VarType can read the element size again after a
    /// round trip.
    /// </summary>
    public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
      info.AddValue("Width", this._width);
      info.AddValue("Height", this._height);
      info.AddValue("PixelData", (object) this._pixels);
    }

    /// <summary>
    /// Applies the table VarType uses to a given byte size: 0 or 1 gives VT_UI1, 2 gives VT_UI2, 4
    /// gives VT_UI4; 3, negative sizes and anything above 4 throw ArrayTypeMismatchException.
    /// </summary>
    protected VarEnum VarTypeFromPixelSize(int psz)
    {
      switch (psz)
      {
        case 0:
        case 1:
          return VarEnum.VT_UI1;
        case 2:
          return VarEnum.VT_UI2;
        case 4:
          return VarEnum.VT_UI4;
        default:
          throw new ArrayTypeMismatchException("Persisted pixels cannot be larger than 4 bytes each.");
      }
    }
  }
}
namespace Cognex.VisionPro.PMAlign.Implementation.Internal
{
  /// <summary>
  /// Wraps a native thread and attention tag behind a lock object; cancelAttached_ records whether
  /// the tag is currently attached, and DetachCancel only calls the native detach while it is true,
  /// so repeated calls after one success do nothing.
  /// </summary>
  public class CogCancellationToken : IDisposable
  {
    private bool isDisposed;
    private unsafe csys_thread* cvt_thread;
    private unsafe csys_attentionTag* cvt_attentTag;
    private bool threadInitialized_;
    private bool cancelPending_;
    private bool cancelAttached_;
    /// <summary>
    /// Lock object for DetachCancel; ReleaseNative drops it, so DetachCancel is only for use before
    /// disposal.
    /// </summary>
    private object lockObj_;

    public CogCancellationToken()
    {
      // The native pointer fields keep their default null here, which ReleaseNative treats as
      // nothing to free, so disposing such a token only clears the lock and sets isDisposed.
      this.isDisposed = false;
      this.threadInitialized_ = false;
      this.cancelAttached_ = false;
      this.cancelPending_ = false;
      this.lockObj_ = new object();
    }

    public unsafe void DetachCancel()
    {
      Monitor.Enter(this.lockObj_);
      try
      {
        // Returning here still passes through the finally, so the lock is released on the early
        // exit too.
        if (!this.cancelAttached_)
          return;
        int num1 = Module1.csys_attentionTag_detach(this.cvt_attentTag);
        // A status with the sign bit set, any negative value such as -1, goes to
        // cfThrowExceptionOnFailure; zero and positive values count as success.
        if ((num1 & int.MinValue) != 0)
          Module1.cfThrowExceptionOnFailure(num1);
        // The flag is cleared only after the status check, so if the failure handling raises an
        // exception the token still reads as attached and a later call tries the detach again.
        this.cancelAttached_ = false;
      }
      finally
      {
        Monitor.Exit(this.lockObj_);
      }
    }

    private void DisposeManaged()
    {
      this.ReleaseNative();
    }

    /// <summary>
    /// Releases in a fixed order: the thread is destructed first, then the attention tag is
    /// detached and destructed, then the lock object is dropped and the token is marked disposed.
    /// </summary>
    private unsafe void ReleaseNative()
    {
      csys_thread* cvtThread = this.cvt_thread;
      if (cvtThread != null)
      {
        int num = Module1.csys_thread_destruct(cvtThread);
        // The pointer is nulled before its status is checked, so a later call will not destruct it
        // again even if this one reports failure; an exception from the check leaves the tag, the
        // lock object and isDisposed untouched.
        this.cvt_thread = null;
        if ((num & int.MinValue) != 0)
          Module1.cfThrowExceptionOnFailure(num);
      }
      csys_attentionTag* cvtAttentTag = this.cvt_attentTag;
      if (cvtAttentTag != null)
      {
        // Unlike DetachCancel, this path ignores cancelAttached_ and passes any non-null tag to
        // the combined detach-and-destruct call.
        int num = Module1.csys_attentionTag_detachAndDestruct(cvtAttentTag);
        this.cvt_attentTag = null;
        if ((num & int.MinValue) != 0)
          Module1.cfThrowExceptionOnFailure(num);
      }
      if (this.lockObj_ != null)
        this.lockObj_ = null;
      // Reached only when neither native step raised an exception through the failure check.
      this.isDisposed = true;
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // Both values of disposing run ReleaseNative; because it skips pointers that are already
      // null, reaching it again after a first Dispose leaves the native objects alone.
      if (disposing)
      {
        this.ReleaseNative();
      }
      else
      {
        this.ReleaseNative();
      }
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize((object) this);
    }
  }
}
namespace Cognex.VisionPro.Exceptions
{
  /// <summary>
  /// Every exception type here follows one pattern: a protected constructor taking
  /// SerializationInfo and StreamingContext, which the formatter calls to rebuild a serializable
  /// exception from a stream, plus message, message-with-inner-exception and parameterless
  /// constructors, all forwarding to CogException.
  /// </summary>
  [Serializable]
  [CogDocSummary("The exception that is thrown when any of the following occur: (1) the TrainImageMask contains illegal values, (2) the training image has no features, or (3) no part of the supplied TrainShapeModels lie within the TrainRegion.")]
  public class CogPMAlignCanNotTrainException : CogException
  {
    /// <summary>
    /// Kept protected so only deserialization and derived exception types can call it; all state
    /// restoring is done by the CogException base.
    /// </summary>
    protected CogPMAlignCanNotTrainException(SerializationInfo info, StreamingContext ctxt)
      : base(info, ctxt)
    {
    }

    public CogPMAlignCanNotTrainException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    public CogPMAlignCanNotTrainException(string message)
      : base(message)
    {
    }

    public CogPMAlignCanNotTrainException()
    {
    }
  }

  [Serializable]
  [CogDocSummary("The exception that is thrown when the pattern was not trained for PatMax and <see cref=\"P:Cognex.VisionPro.PMAlign.CogPMAlignRunParams.RunAlgorithm\"/> is set to 'PatMax'.")]
  public class CogPMAlignPatMaxNotTrainedException : CogException
  {
    protected CogPMAlignPatMaxNotTrainedException(SerializationInfo info, StreamingContext ctxt)
      : base(info, ctxt)
    {
    }

    public CogPMAlignPatMaxNotTrainedException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    public CogPMAlignPatMaxNotTrainedException(string message)
      : base(message)
    {
    }

    public CogPMAlignPatMaxNotTrainedException()
    {
    }
  }

  [Serializable]
  [CogDocSummary("The exception that is thrown when the pattern was not trained for PatQuick and <see cref=\"P:Cognex.VisionPro.PMAlign.CogPMAlignRunParams.RunAlgorithm\"/> is set to 'PatQuick'.")]
  public class CogPMAlignPatQuickNotTrainedException : CogException
  {
    protected CogPMAlignPatQuickNotTrainedException(SerializationInfo info, StreamingContext ctxt)
      : base(info, ctxt)
    {
    }

    public CogPMAlignPatQuickNotTrainedException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    public CogPMAlignPatQuickNotTrainedException(string message)
      : base(message)
    {
    }

    public CogPMAlignPatQuickNotTrainedException()
    {
    }
  }

  [Serializable]
  [CogDocSummary("The exception that is thrown when the pattern was not trained for PatMaxPerspective and <see cref=\"P:Cognex.VisionPro.PMAlign.CogPMAlignRunParams.RunAlgorithm\"/> is set to 'PatMaxPerspective'.")]
  public class CogPMAlignPatMaxPerspectiveNotTrainedException : CogException
  {
    protected CogPMAlignPatMaxPerspectiveNotTrainedException(SerializationInfo info, StreamingContext ctxt)
      : base(info, ctxt)
    {
    }

    public CogPMAlignPatMaxPerspectiveNotTrainedException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    public CogPMAlignPatMaxPerspectiveNotTrainedException(string message)
      : base(message)
    {
    }

    public CogPMAlignPatMaxPerspectiveNotTrainedException()
    {
    }
  }

  [Serializable]
  [CogDocSummary("The exception that is thrown when the pattern was not trained for PatFlex and <see cref=\"P:Cognex.VisionPro.PMAlign.CogPMAlignRunParams.RunAlgorithm\"/> is not set to 'PatFlex' and the user tries to call methods <see cref=\"M:Cognex.VisionPro.PMAlign.CogPMAlignResult.MapPointRunTimeImageFromTrainTimeImage(System.Double, System.Double, System.Double@, System.Double@)\"/> or <see cref=\"M:Cognex.VisionPro.PMAlign.CogPMAlignResult.MapPointTrainTimeImageFromRunTimeImage(System.Double, System.Double, System.Double@, System.Double@)\"/>.")]
  public class CogPMAlignInvalidAlgorithmForPatFlexXFormException : CogException
  {
    protected CogPMAlignInvalidAlgorithmForPatFlexXFormException(SerializationInfo info, StreamingContext ctxt)
      : base(info, ctxt)
    {
    }

    public CogPMAlignInvalidAlgorithmForPatFlexXFormException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    public CogPMAlignInvalidAlgorithmForPatFlexXFormException(string message)
      : base(message)
    {
    }

    public CogPMAlignInvalidAlgorithmForPatFlexXFormException()
    {
    }
  }

  [Serializable]
  [CogDocSummary("The exception that is thrown when the composite pattern was trained with ignore polarity set to true and the pattern polarity is set to false.")]
  public class CogPMAlignPatternIgnorePolarityMustBeTrueException : CogException
  {
    protected CogPMAlignPatternIgnorePolarityMustBeTrueException(SerializationInfo info, StreamingContext ctxt)
      : base(info, ctxt)
    {
    }

    public CogPMAlignPatternIgnorePolarityMustBeTrueException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    public CogPMAlignPatternIgnorePolarityMustBeTrueException(string message)
      : base(message)
    {
    }

    public CogPMAlignPatternIgnorePolarityMustBeTrueException()
    {
    }
  }

  [Serializable]
  [CogDocSummary("The exception that is thrown when the PCPLoadFromFile method of <see cref=\"T:Cognex.VisionPro.PMAlign.CogPMAlignPattern\"/> encounters an invalid PCP string. If this error occurs, any existing PCP string is lost.")]
  public class CogPMAlignInvalidPCPException : CogException
  {
    protected CogPMAlignInvalidPCPException(SerializationInfo info, StreamingContext ctxt)
      : base(info, ctxt)
    {
    }

    public CogPMAlignInvalidPCPException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    public CogPMAlignInvalidPCPException(string message)
      : base(message)
    {
    }

    public CogPMAlignInvalidPCPException()
    {
    }
  }

  [Serializable]
  [CogDocSummary("The exception that is thrown when the ImportFromNorbelorArchive method of <see cref=\"T:Cognex.VisionPro.PMAlign.CogPMAlignPattern\"/> encounters an archive file that cannot be read.")]
  public class CogPMAlignImportFromNORBELORErrorException : CogException
  {
    protected CogPMAlignImportFromNORBELORErrorException(SerializationInfo info, StreamingContext ctxt)
      : base(info, ctxt)
    {
    }

    public CogPMAlignImportFromNORBELORErrorException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    public CogPMAlignImportFromNORBELORErrorException(string message)
      : base(message)
    {
    }

    public CogPMAlignImportFromNORBELORErrorException()
    {
    }
  }

  [Serializable]
  [CogDocSummary("The exception that is thrown when the SaveMatchInfo property of <see cref=\"P:Cognex.VisionPro.PMAlign.CogPMAlignRunParams\"/> does not agree with the ResultsMatchFeatures bit of <see cref=\"P:Cognex.VisionPro.PMAlign.CogPMAlignTool.LastRunRecordDiagEnable\"/>.")]
  public class CogPMAlignSaveMatchInfoErrorException : CogException
  {
    protected CogPMAlignSaveMatchInfoErrorException(SerializationInfo info, StreamingContext ctxt)
      : base(info, ctxt)
    {
    }

    public CogPMAlignSaveMatchInfoErrorException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    public CogPMAlignSaveMatchInfoErrorException(string message)
      : base(message)
    {
    }

    public CogPMAlignSaveMatchInfoErrorException()
    {
    }
  }

  [Serializable]
  [CogDocSummary("The exception that is thrown when <see cref=\"P:Cognex.VisionPro.PMAlign.CogPMAlignPattern.TrainShapeModels\"/> is either null or empty.  This exception is only thrown if <see cref=\"P:Cognex.VisionPro.PMAlign.CogPMAlignPattern.TrainMode\"/> is 'ShapeModelsWithImage' or 'ShapeModelsWithTransform'.")]
  public class CogPMAlignNoShapeModelsException : CogException
  {
    protected CogPMAlignNoShapeModelsException(SerializationInfo info, StreamingContext ctxt)
      : base(info, ctxt)
    {
    }

    public CogPMAlignNoShapeModelsException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    public CogPMAlignNoShapeModelsException(string message)
      : base(message)
    {
    }

    public CogPMAlignNoShapeModelsException()
    {
    }
  }

  [Serializable]
  [CogDocSummary("The exception that is thrown when none of the shape models in <see cref=\"P:Cognex.VisionPro.PMAlign.CogPMAlignPattern.TrainShapeModels\"/> have effective weights greater than 0.  This exception is only thrown if <see cref=\"P:Cognex.VisionPro.PMAlign.CogPMAlignPattern.TrainMode\"/> is 'ShapeModelsWithImage' or 'ShapeModelsWithTransform'.")]
  public class CogPMAlignBadWeightsException : CogException
  {
    protected CogPMAlignBadWeightsException(SerializationInfo info, StreamingContext ctxt)
      : base(info, ctxt)
    {
    }

    public CogPMAlignBadWeightsException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    public CogPMAlignBadWeightsException(string message)
      : base(message)
    {
    }

    public CogPMAlignBadWeightsException()
    {
    }
  }

  [Serializable]
  [CogDocSummary("The exception that is thrown when <see cref=\"P:Cognex.VisionPro.PMAlign.CogPMAlignPattern.TrainShapeModels\"/> contains an infinite shape, such as a CogLine, and TrainRegion is null.  This exception is only thrown if <see cref=\"P:Cognex.VisionPro.PMAlign.CogPMAlignPattern.TrainMode\"/> is 'ShapeModelsWithImage' or 'ShapeModelsWithTransform'.")]
  public class CogPMAlignModelTooLargeException : CogException
  {
    protected CogPMAlignModelTooLargeException(SerializationInfo info, StreamingContext ctxt)
      : base(info, ctxt)
    {
    }

    public CogPMAlignModelTooLargeException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    public CogPMAlignModelTooLargeException(string message)
      : base(message)
    {
    }

    public CogPMAlignModelTooLargeException()
    {
    }
  }

  [Serializable]
  [CogDocSummary("The exception that is thrown when <see cref=\"P:Cognex.VisionPro.PMAlign.CogPMAlignPattern.TrainShapeModels\"/> contains at least one shape model with an indeterminate polarity and the IgnorePolarity property is false.  This exception is only thrown if <see cref=\"P:Cognex.VisionPro.PMAlign.CogPMAlignPattern.TrainMode\"/> is 'ShapeModelsWithImage' or 'ShapeModelsWithTransform'.")]
  public class CogPMAlignUndefinedPolarityException : CogException
  {
    protected CogPMAlignUndefinedPolarityException(SerializationInfo info, StreamingContext ctxt)
      : base(info, ctxt)
    {
    }

    public CogPMAlignUndefinedPolarityException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    public CogPMAlignUndefinedPolarityException(string message)
      : base(message)
    {
    }

    public CogPMAlignUndefinedPolarityException()
    {
    }
  }

  [Serializable]
  [CogDocSummary("The exception that is thrown when <see cref=\"P:Cognex.VisionPro.PMAlign.CogPMAlignPattern.TrainMode\"/> is incompatible with the requested PatMax operation.")]
  public class CogPMAlignWrongTrainModeException : CogException
  {
    protected CogPMAlignWrongTrainModeException(SerializationInfo info, StreamingContext ctxt)
      : base(info, ctxt)
    {
    }

    public CogPMAlignWrongTrainModeException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    public CogPMAlignWrongTrainModeException(string message)
      : base(message)
    {
    }

    public CogPMAlignWrongTrainModeException()
    {
    }
  }

  [Serializable]
  [CogDocSummary("The exception that is thrown when the pattern was not trained for PatFlex and <see cref=\"P:Cognex.VisionPro.PMAlign.CogPMAlignRunParams.RunAlgorithm\"/> is set to 'PatFlex'.")]
  public class CogPMAlignPatFlexNotTrainedException : CogException
  {
    protected CogPMAlignPatFlexNotTrainedException(SerializationInfo info, StreamingContext ctxt)
      : base(info, ctxt)
    {
    }

    public CogPMAlignPatFlexNotTrainedException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    public CogPMAlignPatFlexNotTrainedException(string message)
      : base(message)
    {
    }

    public CogPMAlignPatFlexNotTrainedException()
    {
    }
  }

  [Serializable]
  [CogDocSummary("The exception that is thrown when the SaveDeformationInfo property of <see cref=\"P:Cognex.VisionPro.PMAlign.ICogPMAlignFlexRunParams\"/> does not agree with the FlexDeformationGrid bit of <see cref=\"P:Cognex.VisionPro.PMAlign.CogPMAlignTool.LastRunRecordDiagEnable\"/>.")]
  public class CogPMAlignSaveDeformationInfoErrorException : CogException
  {
    protected CogPMAlignSaveDeformationInfoErrorException(SerializationInfo info, StreamingContext ctxt)
      : base(info, ctxt)
    {
    }

    public CogPMAlignSaveDeformationInfoErrorException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    public CogPMAlignSaveDeformationInfoErrorException(string message)
      : base(message)
    {
    }

    public CogPMAlignSaveDeformationInfoErrorException()
    {
    }
  }

  [Serializable]
  [CogDocSummary("The exception that is thrown when the pattern was trained for PatFlex or PatMaxPerspective and the OutsideRegionThreshold is not set to 0.")]
  public class CogPMAlignInvalidOutsideRegionThresholdException : CogException
  {
    protected CogPMAlignInvalidOutsideRegionThresholdException(SerializationInfo info, StreamingContext ctxt)
      : base(info, ctxt)
    {
    }

    public CogPMAlignInvalidOutsideRegionThresholdException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    public CogPMAlignInvalidOutsideRegionThresholdException(string message)
      : base(message)
    {
    }

    public CogPMAlignInvalidOutsideRegionThresholdException()
    {
    }
  }

  [Serializable]
  [CogDocSummary("The exception that is thrown when the pattern was trained for PatFlex or PatMaxPerspective and the pattern is a composite pattern.")]
  public class CogPMAlignInvalidCompositeTrainAlgorithm : CogException
  {
    protected CogPMAlignInvalidCompositeTrainAlgorithm(SerializationInfo info, StreamingContext ctxt)
      : base(info, ctxt)
    {
    }

    public CogPMAlignInvalidCompositeTrainAlgorithm(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    public CogPMAlignInvalidCompositeTrainAlgorithm(string message)
      : base(message)
    {
    }

    public CogPMAlignInvalidCompositeTrainAlgorithm()
    {
    }
  }

  [Serializable]
  [CogDocSummary("The exception that is thrown when the pattern was trained with non-image train mode and the pattern is a composite pattern.")]
  public class CogPMAlignInvalidCompositeTrainMode : CogException
  {
    protected CogPMAlignInvalidCompositeTrainMode(SerializationInfo info, StreamingContext ctxt)
      : base(info, ctxt)
    {
    }

    public CogPMAlignInvalidCompositeTrainMode(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    public CogPMAlignInvalidCompositeTrainMode(string message)
      : base(message)
    {
    }

    public CogPMAlignInvalidCompositeTrainMode()
    {
    }
  }

  [Serializable]
  [CogDocSummary("The exception that is thrown when the image type is not supported.")]
  public class CogPMAlignImageTypeNotSupported : CogException
  {
    protected CogPMAlignImageTypeNotSupported(SerializationInfo info, StreamingContext ctxt)
      : base(info, ctxt)
    {
    }

    public CogPMAlignImageTypeNotSupported(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    public CogPMAlignImageTypeNotSupported(string message)
      : base(message)
    {
    }

    public CogPMAlignImageTypeNotSupported()
    {
    }
  }
}
namespace Cognex.VisionPro.PMAlign.Implementation.Internal
{
  [Serializable]
  public partial class CogPMAlignFlexRunParams : CogSerializableObjectBase, ICogPMAlignFlexRunParams, IDeserializationCallback, IDisposable
  {
    /// <summary>
    /// Each Sf constant is a distinct power of two, one bit per property, so several can share one
    /// change mask: a change to Smoothness and Refinement carries 2 | 4 = 6, and 6 &amp;
    /// SfRefinement is 4, not zero, while 6 &amp; SfControlPointsX is 0.
    /// </summary>
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by MaxDeformationRate may have changed.")]
    public const long SfMaxDeformationRate = 1;
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Smoothness may have changed.")]
    public const long SfSmoothness = 2;
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Refinement may have changed.")]
    public const long SfRefinement = 4;
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ControlPointsX may have changed.")]
    public const long SfControlPointsX = 8;
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ControlPointsY may have changed.")]
    public const long SfControlPointsY = 16;
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SaveDeformationInfo may have changed.")]
    public const long SfSaveDeformationInfo = 32;
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DeformationFit may have changed.")]
    public const long SfDeformationFit = 64;
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by PartialMatchEnabled may have changed.")]
    public const long SfPartialMatchEnabled = 128;
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by PartialMatchCoverageThreshold may have changed.")]
    public const long SfPartialMatchCoverageThreshold = 256;
    /// <summary>
    /// Sf0 takes 512, the bit after the 256 of SfPartialMatchCoverageThreshold, and is private, so
    /// it does not collide with the public flags and cannot be tested by name from outside.
    /// </summary>
    private const long Sf0 = 512;
    /// <summary>
    /// A raw native interface pointer is not serialized; its address would mean nothing once read
    /// back in another process.
    /// </summary>
    [NonSerialized]
    [CogDocNone]
    private unsafe global::ICogPMAlignFlexRunParams* __ifc;
    /// <summary>
    /// Read by _com and GetObjectData, which throw ObjectDisposedException once it is true.
    /// </summary>
    [CogDocNone]
    private bool __disposed;
    /// <summary>
    /// Cleared in DisposeManaged, on the disposing path only; the finalizer path leaves managed
    /// references alone, since objects they point to may already have been finalized.
    /// </summary>
    [CogDocNone]
    private object __owner;

    /// <summary>
    /// Restoration is done entirely by the base constructor; the class also implements
    /// IDeserializationCallback, whose OnDeserialization runs after the whole object graph has been
    /// read.
    /// </summary>
    protected CogPMAlignFlexRunParams(SerializationInfo info, StreamingContext ctxt)
      : base(info, ctxt)
    {
    }

    private void DisposeManaged()
    {
      this.__owner = null;
      this.ReleaseInterface();
    }

    protected override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
      // The disposed check comes before base.GetObjectData, so nothing is written for a disposed
      // instance.
      if (this.__disposed)
        throw new ObjectDisposedException("PMAlignFlexRunParams");
      base.GetObjectData(info, ctxt);
    }

    [CogDocNone]
    private unsafe global::ICogPMAlignFlexRunParams* _com()
    {
      // Callers that reach the native interface through this helper get the disposed check first;
      // the pointer is returned as stored, with no added reference.
      if (this.__disposed)
        throw new ObjectDisposedException("PMAlignFlexRunParams");
      return this.__ifc;
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // The disposing path drops the owner link as well as the native interface; the finalizer
      // path only releases the interface.
      if (disposing)
      {
        this.DisposeManaged();
      }
      else
      {
        this.ReleaseInterface();
      }
    }

    /// <summary>
    /// Sealed, so derived types change cleanup through Dispose(bool) rather than by overriding this
    /// entry point; finalization is suppressed after the release has run.
    /// </summary>
    public sealed override void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize((object) this);
    }
  }
}
