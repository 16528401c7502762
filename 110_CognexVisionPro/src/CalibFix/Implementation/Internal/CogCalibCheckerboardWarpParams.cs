/*
 * Exposes the Changed-event flag bits for checkerboard warp parameters and holds a native
 * interface pointer, an owner reference and a disposed flag. GetObjectData and GetOrCreateCom both
 * check the disposed flag first and throw ObjectDisposedException once it is set. Disposal follows
 * the standard pattern: the public Dispose calls Dispose(true), which runs Destroy to drop the
 * owner and then call qw. Dispose(false) calls qw alone and leaves the managed owner untouched.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.CalibFix.Implementation.Resources;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.CalibFix.Implementation.Internal
{
  [Serializable]
  public partial class CogCalibCheckerboardWarpParams : CogSerializableObjectBase, ICogCalibCheckerboardWarpParams, IDeserializationCallback, IDisposable
  {
    /// <summary>
    /// Each flag is a distinct single bit, so several can be OR'ed into one Changed event. For
    /// example, 0x0001 | 0x0004 = 0x0005 reports that both WarpMaxErrorInPixels and WarpScaling may
    /// have changed.
    /// </summary>
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by WarpMaxErrorInPixels may have changed."                         )] public const long SfWarpMaxErrorInPixels             = 0x0001L;
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by WarpDestinationRectangle may have changed."            )] public const long SfWarpDestinationRectangle          = 0x0002L;
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by WarpScaling may have changed."                        )] public const long SfWarpScaling                       = 0x0004L;
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by WarpRotation may have changed."                      )] public const long SfWarpRotation                      = 0x0008L;
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by UndistortedCalibrationImage may have changed."       )] public const long SfUndistortedCalibrationImage       = 0x0010L;
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by UndistortedCalibrationImageMask may have changed." )] public const long SfUndistortedCalibrationImageMask   = 0x0020L;
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputImageMask may have changed."                   )] public const long SfOutputImageMask                   = 0x0040L;
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetOutputImageRootFromCalibratedTransform may have changed.") ] public const long SfGetOutputImageRootFromCalibratedTransform = 0x0080L;

    /// <summary>
    /// Sf0 is 0x0100, the next bit above the highest public flag 0x0080, so it overlaps none of
    /// them.
    /// </summary>
    private const long Sf0 = 0x0100L;

    /// <summary>
    /// Restoring state is left entirely to the base class; __ifc is NonSerialized, so this
    /// constructor does not restore it.
    /// </summary>
    protected CogCalibCheckerboardWarpParams(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

    /// <summary>
    /// A raw native pointer means nothing once written out and read back, so it is kept out of
    /// serialization.
    /// </summary>
    [NonSerialized]
    [CogDocNone]
    unsafe private global::ICogCalibCheckerboardWarpParams* __ifc;
    [CogDocNone]
    private bool __disposed;

    /// <summary>
    /// Clearing __owner before calling qw releases the managed reference; only the disposing path
    /// reaches this method.
    /// </summary>
    private void Destroy()
    {
      __owner = null;
      qw();
    }

    protected override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
      // The check comes before the base call, so a disposed object throws instead of writing
      // partial data.
      if (__disposed) throw new ObjectDisposedException("CalibCheckerboardWarpParams");
      base.GetObjectData(info, ctxt);
    }
    [CogDocNone]
    unsafe private global::ICogCalibCheckerboardWarpParams* GetOrCreateCom()
    {
      // Only checks the disposed flag and returns __ifc as it stands; nothing is created in this
      // body.
      if (__disposed) throw new ObjectDisposedException("CalibCheckerboardWarpParams");
      return __ifc;
    }


    [CogDocNone]
    private object __owner;

    #region IDisposable Members

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // When disposing is false, as on a finalizer path, other managed objects may already be
      // gone, so __owner is left alone and only qw runs.
      if (disposing)
        Destroy();
      else
      {
        qw();
      }
    }

    public sealed override void Dispose()
    {
      Dispose(true);
      // Tells the runtime not to run any finalizer for this object after the explicit cleanup
      // above.
      GC.SuppressFinalize(this);
    }

    #endregion
  }
}
