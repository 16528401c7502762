using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Acquisition;
using MivaNix.Acquisition.Implementation.Internal;
using MivaNix.Acquisition.ImagingDevice.Implementation.Internal;
using System;
using System.Runtime.InteropServices;

namespace MivaNix.Acquisition.ImagingDevice.Implementation.Internal
{
  /// <summary>
  /// Marker.SaveClassContinue(id=c1e55fd1-0e42-4d2d-b8c7-3f54c05c59c7)
  /// </summary>
  public sealed class AcqROIImagingDevice : AcqROIBase, IObject
  {
    /// <summary>
    /// Null only when a wrapper was adopted through the internal constructor with a null handle;
    /// every member checks for this and throws ObjectDisposedException.
    /// </summary>
    private InteropHandle _interopHandle;

    /// <summary>
    /// <see cref="IObject.Handle"/>.
    /// </summary>
    public override IInteropHandle Handle => _interopHandle;

    /// <summary>
    /// Constructor for the specified acquisition FIFO.
    /// </summary>
    /// <param name="acqFifo">See the base class for details.</param>
    public AcqROIImagingDevice(AcqFifoImagingDevice acqFifo)
    {
      InstanceData instanceData;
      // The native call returns its status separately from the new instance, which comes back
      // through the out parameter.
      InstanceData interopInstanceData = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqROIImagingDevice_Construct_0_std_shared_ptr_MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_(
        Conversion.ToHandle(acqFifo),
        out instanceData);
      // This check must come before wrapping, so a failed construction throws and no handle is
      // ever built from an unset instance.
      interopInstanceData.ThrowIfError();
      _interopHandle = new InteropHandle(instanceData);
    }

    /// <summary>
    /// Default constructor.
    /// </summary>
    public AcqROIImagingDevice()
    {
      InstanceData instanceData;
      InstanceData interopInstanceData = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqROIImagingDevice_Construct_(
        out instanceData);
      interopInstanceData.ThrowIfError();
      _interopHandle = new InteropHandle(instanceData);
    }

    /// <summary>
    /// This adopts an existing native handle without calling native code. Ownership passes to this
    /// wrapper, and a null handle makes every later member throw ObjectDisposedException.
    /// </summary>
    internal AcqROIImagingDevice(InteropHandle handle)
    {
      _interopHandle = handle;
    }

    /// <summary>
    /// The region of interest mode.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The <see cref="ROIMode"/> property specifies the region of interest setting. The region of interest is not supported by all cameras.
    /// The <see cref="IsROIModeSupported"/> method will specify whether your camera supports the region of interest.
    /// </para>
    /// <para>
    /// Valid values for this property are defined in <see cref="AcqROIModeConstants"/>.
    /// </para>
    /// </remarks>
    public override AcqROIModeConstants ROIMode
    {
      get
      {
        // A missing handle is reported as disposed, so callers see the same exception whether the
        // handle was never set or is gone.
        if (_interopHandle == null)
        {
          throw new System.ObjectDisposedException(nameof(Handle));
        }
        AcqROIModeConstants _result_;
        InstanceData interopInstanceData = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqROIImagingDevice_Get_ROIMode(
          Conversion.ToHandle(this),
          out _result_);
        // The mode is returned only after the status is checked, so a failed read throws rather
        // than returning a default enum value.
        interopInstanceData.ThrowIfError();
        return _result_;
      }
      set
      {
        if (_interopHandle == null)
        {
          throw new System.ObjectDisposedException(nameof(Handle));
        }
        // The status is checked on the same call chain, so a rejected mode surfaces as an
        // exception and is never silently ignored.
        InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqROIImagingDevice_Set_ROIMode(
          Conversion.ToHandle(this),
          value).ThrowIfError();
      }
    }

    /// <summary>
    /// Returns a string representation of the object.
    /// </summary>
    /// <returns>
    /// This function returns a string representation of the object.
    /// </returns>
    public override string ToString()
    {
      if (_interopHandle == null)
      {
        throw new System.ObjectDisposedException(nameof(Handle));
      }
      IntPtr _result_;
      // The native side returns a pointer rather than a managed string, and Conversion.GetString
      // turns it into one after the status check.
      InstanceData interopInstanceData = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqROIImagingDevice_ToString_(
        Conversion.ToHandle(this),
        out _result_);
      interopInstanceData.ThrowIfError();
      return Conversion.GetString(_result_);
    }

    /// <summary>
    /// Gets the currently set region of interest.
    /// </summary>
    /// <param name="x">X-coordinate, in pixels, of the top-left corner of the region of interest rectangle.</param>
    /// <param name="y">Y-coordinate, in pixels, of the top-left corner of the region of interest rectangle.</param>
    /// <param name="width">Width, in pixels, of region of interest rectangle.</param>
    /// <param name="height">Height, in pixels, of region of interest rectangle.</param>
    /// <remarks>
    /// This method will get the region of interest rectangle based on the value of the <see cref="ROIMode"/> property.
    /// </remarks>
    public override void GetROIXYWidthHeight(out int x, out int y, out int width, out int height)
    {
      if (_interopHandle == null)
      {
        throw new System.ObjectDisposedException(nameof(Handle));
      }
      // The four values are filled by the native call and depend on the current ROIMode. If the
      // status is an error, the call throws and the caller never sees the values.
      InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqROIImagingDevice_GetROIXYWidthHeight_0_int32_t_ref__1_int32_t_ref__2_int32_t_ref__3_int32_t_ref_const_(
        Conversion.ToHandle(this),
        out x,
        out y,
        out width,
        out height).ThrowIfError();
    }

    /// <summary>
    /// Sets the region of interest to the specified rectangle.
    /// </summary>
    /// <param name="x">X-coordinate, in pixels, of the top-left corner of the region of interest rectangle.</param>
    /// <param name="y">Y-coordinate, in pixels, of the top-left corner of the region of interest rectangle.</param>
    /// <param name="width">Width, in pixels, of region of interest rectangle.</param>
    /// <param name="height">Height, in pixels, of region of interest rectangle.</param>
    /// <exception cref="ArgumentException">Thrown when the region of interest contains an invalid parameter.</exception>
    /// <exception cref="MivaNix.Acquisition.Exceptions.AcqDeviceException">Thrown when an issue with the device is detected.</exception>
    /// <exception cref="MivaNix.Acquisition.Exceptions.AcqAccessException">Thrown when the device does not support the parameter.</exception>
    /// <remarks>
    /// This method will set the region of interest rectangle based on the <see cref="ROIMode"/> property.
    /// </remarks>
    public override void SetROIXYWidthHeight(int x, int y, int width, int height)
    {
      if (_interopHandle == null)
      {
        throw new System.ObjectDisposedException(nameof(Handle));
      }
      // Range checks on the rectangle happen only in native code. An invalid rectangle is reported
      // through the returned status as the documented exceptions.
      InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqROIImagingDevice_SetROIXYWidthHeight_0_int32_t_1_int32_t_2_int32_t_3_int32_t(
        Conversion.ToHandle(this),
        x,
        y,
        width,
        height).ThrowIfError();
    }

    /// <summary>
    /// Checks if the specified ROI mode is supported.
    /// </summary>
    /// <param name="mode">ROI mode to check for support.</param>
    /// <returns>
    /// If the specified mode is supported, this method will return <b>true</b>; if the specified mode is not supported, this method will return <b>false</b>.
    /// </returns>
    /// <remarks>
    /// <para>
    /// Valid values for this parameter are defined under <see cref="AcqROIModeConstants"/>.
    /// </para>
    /// </remarks>
    public override bool IsROIModeSupported(AcqROIModeConstants mode)
    {
      if (_interopHandle == null)
      {
        throw new System.ObjectDisposedException(nameof(Handle));
      }
      bool _result_;
      // The answer comes from the native side for the camera behind this handle, so the same mode
      // can give different results on different cameras.
      InstanceData interopInstanceData = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqROIImagingDevice_IsROIModeSupported_0_MivaNix_Acquisition_AcqROIModeConstants(
        Conversion.ToHandle(this),
        mode,
        out _result_);
      interopInstanceData.ThrowIfError();
      return _result_;
    }

    /// <summary>
    /// Gets the hash code of the object
    /// </summary>
    /// <returns>An integer hash code</returns>
    public override int GetHashCode()
    {
      // This uses the Handle property rather than the field, but both null cases throw
      // ObjectDisposedException.
      if (Handle is null)
      {
        throw new System.ObjectDisposedException(nameof(Handle));
      }
      // The hash comes from the native address, so two wrappers around the same native instance
      // hash alike.
      return Handle.Address.GetHashCode();
    }

    /// <summary>
    /// Comparison function
    /// </summary>
    /// <param name="obj">The object to compare against</param>
    /// <returns>true if the native addresses are equal, false otherwise.</returns>
    public override bool Equals(object obj)
    {
      // A null argument is unequal before any hashing, so comparing against null never throws even
      // though GetHashCode can.
      if (!(obj is AcqROIImagingDevice other))
      {
        return false;
      }
      // Equality here means equal native addresses of two wrappers of this type. This throws if
      // either side has no handle.
      return (other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address));
    }

    /// <summary>
    /// Equality operator.
    /// </summary>
    /// <param name="a">The first operand</param>
    /// <param name="b">The second operand</param>
    /// <returns><b>true</b>, if the operands are equal; <b>false</b> otherwise.</returns>
    public static bool operator ==(AcqROIImagingDevice a, AcqROIImagingDevice b)
    {
      // The cast to object makes the null test skip this overloaded operator, which would
      // otherwise call itself recursively.
      if ((object)a is null)
      {
        return (object)b is null;
      }
      return a.Equals(b);
    }

    /// <summary>
    /// Inequality operator.
    /// </summary>
    /// <param name="a">The first operand</param>
    /// <param name="b">The second operand</param>
    /// <returns><b>true</b>, if the operands are not equal; <b>false</b> otherwise.</returns>
    public static bool operator !=(AcqROIImagingDevice a, AcqROIImagingDevice b)
    {
      // Defined through == so the two operators can never disagree.
      return !(a == b);
    }

    private class InteropSupport
    {
      /// <summary>
      /// Every import below returns a status value that callers must pass to ThrowIfError; results
      /// travel only through out parameters.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll")]
      public static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqROIImagingDevice_Construct_0_std_shared_ptr_MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_(
        IntPtr acqFifo,
        out InstanceData _OutResult_);

      [DllImport("MivaNix.Acquisition.ffi.dll")]
      public static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqROIImagingDevice_Construct_(
        out InstanceData _OutResult_);

      [DllImport("MivaNix.Acquisition.ffi.dll")]
      public static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqROIImagingDevice_Get_ROIMode(
        IntPtr instance,
        out AcqROIModeConstants _OutResult_);

      [DllImport("MivaNix.Acquisition.ffi.dll")]
      public static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqROIImagingDevice_Set_ROIMode(
        IntPtr instance,
        AcqROIModeConstants mode);

      [DllImport("MivaNix.Acquisition.ffi.dll")]
      public static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqROIImagingDevice_ToString_(
        IntPtr instance,
        out IntPtr _OutResult_);

      [DllImport("MivaNix.Acquisition.ffi.dll")]
      public static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqROIImagingDevice_GetROIXYWidthHeight_0_int32_t_ref__1_int32_t_ref__2_int32_t_ref__3_int32_t_ref_const_(
        IntPtr instance,
        out int x,
        out int y,
        out int width,
        out int height);

      [DllImport("MivaNix.Acquisition.ffi.dll")]
      public static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqROIImagingDevice_SetROIXYWidthHeight_0_int32_t_1_int32_t_2_int32_t_3_int32_t(
        IntPtr instance,
        int x,
        int y,
        int width,
        int height);

      /// <summary>
      /// The native result is a one-byte bool; without I1 the marshaler would read four bytes.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll")]
      public static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqROIImagingDevice_IsROIModeSupported_0_MivaNix_Acquisition_AcqROIModeConstants(
        IntPtr instance,
        AcqROIModeConstants mode,
        [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
    }
  }
}
