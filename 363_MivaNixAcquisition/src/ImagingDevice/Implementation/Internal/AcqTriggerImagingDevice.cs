using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Acquisition;
using MivaNix.Acquisition.Implementation.Internal;
using MivaNix.Acquisition.ImagingDevice.Implementation.Internal;
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace MivaNix.Acquisition.ImagingDevice.Implementation.Internal
{
  /// <summary>
  /// Marker.SaveClassContinue(id=780f9b0d-6fa7-4439-8138-8e970b0fae6c)
  /// </summary>
  public sealed class AcqTriggerImagingDevice : AcqTriggerBase, IObject
  {
    /// <summary>
    /// Null only when adopted through the internal constructor with a null handle; every member
    /// then throws ObjectDisposedException.
    /// </summary>
    private InteropHandle _interopHandle;

    /// <summary>
    /// <see cref="IObject.Handle"/>.
    /// </summary>
    public override IInteropHandle Handle => _interopHandle;

    /// <summary>
    /// Initializer for the specified acquisition FIFO.
    /// </summary>
    /// <param name="acqFifo">See the base class for details.</param>
    public AcqTriggerImagingDevice(AcqFifoImagingDevice acqFifo)
    {
      InstanceData instanceData;
      // The status and the new instance come back separately; the instance is valid only if the
      // status carries no error.
      InstanceData interopInstanceData = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqTriggerImagingDevice_Construct_0_std_shared_ptr_MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_(
        Conversion.ToHandle(acqFifo),
        out instanceData);
      // The status is checked before wrapping, so a failed native construction leaves no object
      // with a half-set handle.
      interopInstanceData.ThrowIfError();
      _interopHandle = new InteropHandle(instanceData);
    }

    /// <summary>
    /// Default initializer.
    /// </summary>
    public AcqTriggerImagingDevice()
    {
      InstanceData instanceData;
      InstanceData interopInstanceData = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqTriggerImagingDevice_Construct_(
        out instanceData);
      interopInstanceData.ThrowIfError();
      _interopHandle = new InteropHandle(instanceData);
    }

    /// <summary>
    /// This adopts an existing native handle with no native call, and the wrapper takes it as is. A
    /// null handle makes every member throw ObjectDisposedException.
    /// </summary>
    internal AcqTriggerImagingDevice(InteropHandle handle)
    {
      _interopHandle = handle;
    }

    /// <summary>
    /// Edge detection of the trigger signal.
    /// </summary>
    /// <remarks>
    /// <para>
    /// If <b>true</b>, the edge of the external trigger signal that starts image acquisition transitions from low to high.
    /// If <b>false</b>, the edge of the external trigger signal that starts image acquisition transitions from high to low.
    /// </para>
    /// <para>
    /// The <see cref="TriggerLowToHigh"/> property will specify the edge detection of the trigger signal.
    /// </para>
    /// </remarks>
    public bool TriggerLowToHigh
    {
      get
      {
        if (_interopHandle == null)
        {
          throw new System.ObjectDisposedException(nameof(Handle));
        }
        bool _result_;
        // True means a rising edge starts acquisition and false means a falling edge; the value is
        // read live from the native side each time.
        InstanceData interopInstanceData = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqTriggerImagingDevice_Get_TriggerLowToHigh(
          Conversion.ToHandle(this),
          out _result_);
        interopInstanceData.ThrowIfError();
        return _result_;
      }
      set
      {
        if (_interopHandle == null)
        {
          throw new System.ObjectDisposedException(nameof(Handle));
        }
        // The status from the setter is checked right away, so an edge the device rejects raises
        // an exception.
        InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqTriggerImagingDevice_Set_TriggerLowToHigh(
          Conversion.ToHandle(this),
          value).ThrowIfError();
      }
    }

    /// <summary>
    /// Controls when a camera is triggered.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The <see cref="TriggerModel"/> property specifies when the next image acquisition will be initiated.
    /// </para>
    /// <para>
    /// If the camera supports internal triggers, the AcqTriggerModelConstants.Internal value is legal to set, and the camera device will set the trigger model 
    /// to an internal model and start acquiring images.
    /// </para>
    /// <para>
    /// If the camera supports an external trigger model, AcqTriggerModelConstants.External is legal to set, and SFS will set the trigger model to an external model
    /// and start acquiring images.
    /// </para>
    /// <para>
    /// If the camera supports software triggers, AcqTriggerModelConstants.Software is legal to set, and SFS will set the trigger model to AcqTriggerModelConstants.Software and start acquiring images.
    /// </para>
    /// <para>
    /// AcqTriggerModelConstants.External_ShutterSync does not cause SFS to immediately start acquiring images.
    /// </para>
    /// <para>
    /// Before images can be acquired after the trigger model is set to AcqTriggerModelConstants.External_ShutterSync, 
    /// call the Set_Acquire_Attribute instance method of ICogAcqImagingAcquire with an acqAttributeValue of 1.
    /// </para>
    /// <para>
    /// Valid values for this property are defined under <see cref="AcqTriggerModelConstants"/>.
    /// </para>
    /// </remarks>
    public override AcqTriggerModelConstants TriggerModel
    {
      get
      {
        if (_interopHandle == null)
        {
          throw new System.ObjectDisposedException(nameof(Handle));
        }
        AcqTriggerModelConstants _result_;
        // The model is read from native state each time, not cached, so it reflects changes made
        // through other wrappers of the same instance.
        InstanceData interopInstanceData = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqTriggerImagingDevice_Get_TriggerModel(
          Conversion.ToHandle(this),
          out _result_);
        interopInstanceData.ThrowIfError();
        return _result_;
      }
      set
      {
        if (_interopHandle == null)
        {
          throw new System.ObjectDisposedException(nameof(Handle));
        }
        // Setting a model may start acquisition at once, except External_ShutterSync, which needs
        // a separate acquire attribute first. Any failure is thrown from the status.
        InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqTriggerImagingDevice_Set_TriggerModel(
          Conversion.ToHandle(this),
          value).ThrowIfError();
      }
    }

    /// <summary>
    /// If <b>true</b>, enables the trigger. If <b>false</b>, disables the trigger.
    /// </summary>
    /// <remarks>
    /// This property controls the behavior of the 'Trig' exposed to the application. That is, the trigger signal for the apps layer.
    /// </remarks>
    public override bool TriggerEnabled
    {
      get
      {
        if (_interopHandle == null)
        {
          throw new System.ObjectDisposedException(nameof(Handle));
        }
        bool _result_;
        // This reads the enable state of the trigger signal seen by the application layer.
        InstanceData interopInstanceData = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqTriggerImagingDevice_Get_TriggerEnabled(
          Conversion.ToHandle(this),
          out _result_);
        interopInstanceData.ThrowIfError();
        return _result_;
      }
      set
      {
        if (_interopHandle == null)
        {
          throw new System.ObjectDisposedException(nameof(Handle));
        }
        // The status from the setter is checked, so a device that refuses the change throws rather
        // than keeping the old state silently.
        InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqTriggerImagingDevice_Set_TriggerEnabled(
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
      // The native side hands back a pointer that is converted into a managed string only after
      // the status check.
      InstanceData interopInstanceData = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqTriggerImagingDevice_ToString_(
        Conversion.ToHandle(this),
        out _result_);
      interopInstanceData.ThrowIfError();
      return Conversion.GetString(_result_);
    }

    /// <summary>
    /// Gets the hash code of the object
    /// </summary>
    /// <returns>An integer hash code</returns>
    public override int GetHashCode()
    {
      // A wrapper with no handle cannot be hashed, so it throws instead of returning a placeholder
      // value.
      if (Handle is null)
      {
        throw new System.ObjectDisposedException(nameof(Handle));
      }
      // Wrappers sharing one native address produce the same hash, and Equals relies on this.
      return Handle.Address.GetHashCode();
    }

    /// <summary>
    /// Comparison function
    /// </summary>
    /// <param name="obj">The object to compare against</param>
    /// <returns>true if the native addresses are equal, false otherwise.</returns>
    public override bool Equals(object obj)
    {
      // A null argument returns false before any hashing, so no exception is raised for it.
      if (!(obj is AcqTriggerImagingDevice other))
      {
        return false;
      }
      // Two objects count as equal when both are wrappers of this type at the same native address.
      // This throws if either side lacks a handle.
      return (other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address));
    }

    /// <summary>
    /// Equality operator.
    /// </summary>
    /// <param name="a">The first operand</param>
    /// <param name="b">The second operand</param>
    /// <returns><b>true</b>, if the operands are equal; <b>false</b> otherwise.</returns>
    public static bool operator ==(AcqTriggerImagingDevice a, AcqTriggerImagingDevice b)
    {
      // Casting to object keeps the null test off this overloaded operator and avoids endless
      // recursion.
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
    public static bool operator !=(AcqTriggerImagingDevice a, AcqTriggerImagingDevice b)
    {
      // Defined in terms of == so both operators always agree.
      return !(a == b);
    }

    private class InteropSupport
    {
      /// <summary>
      /// Every import returns a status that callers pass to ThrowIfError; values travel only
      /// through out parameters.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll")]
      public static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqTriggerImagingDevice_Construct_0_std_shared_ptr_MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_(
        IntPtr acqFifo,
        out InstanceData _OutResult_);

      [DllImport("MivaNix.Acquisition.ffi.dll")]
      public static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqTriggerImagingDevice_Construct_(
        out InstanceData _OutResult_);

      /// <summary>
      /// Native bools here are one byte wide; without I1 the marshaler would use a four-byte value
      /// and misread the result.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll")]
      public static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqTriggerImagingDevice_Get_TriggerLowToHigh(
        IntPtr instance,
        [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

      [DllImport("MivaNix.Acquisition.ffi.dll")]
      public static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqTriggerImagingDevice_Get_TriggerModel(
        IntPtr instance,
        out AcqTriggerModelConstants _OutResult_);

      [DllImport("MivaNix.Acquisition.ffi.dll")]
      public static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqTriggerImagingDevice_Get_TriggerEnabled(
        IntPtr instance,
        [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

      /// <summary>
      /// The value is sent as one byte to match the native signature, the same as in the getters.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll")]
      public static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqTriggerImagingDevice_Set_TriggerLowToHigh(
        IntPtr instance,
        [MarshalAs(UnmanagedType.I1)] bool value);

      [DllImport("MivaNix.Acquisition.ffi.dll")]
      public static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqTriggerImagingDevice_Set_TriggerModel(
        IntPtr instance,
        AcqTriggerModelConstants value);

      [DllImport("MivaNix.Acquisition.ffi.dll")]
      public static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqTriggerImagingDevice_Set_TriggerEnabled(
        IntPtr instance,
        [MarshalAs(UnmanagedType.I1)] bool value);

      [DllImport("MivaNix.Acquisition.ffi.dll")]
      public static extern InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqTriggerImagingDevice_ToString_(
        IntPtr instance,
        out IntPtr _OutResult_);
    }
  }
}
