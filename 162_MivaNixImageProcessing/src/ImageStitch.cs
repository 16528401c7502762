/*
 * Wraps a native image-stitching object behind a managed class, passing every operation through
 * P/Invoke into MivaNix.ImageProcessing.ffi.dll. Each instance member checks that the handle field
 * is set, calls the matching extern with this.ToHandle() and the arguments' handles, and calls
 * ThrowIfError on the returned status before any out-value is used. The wrapper keeps no state
 * besides the handle and enforces no order between the allocate, blend, fill and deallocate calls.
 * Changed-event subscriptions pass through EventManager to the nested ChangedEvent handler.
 * Equality and hashing depend only on the native address.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix;
using MivaNix.Meta;

namespace MivaNix.ImageProcessing
{
  /// <summary>
  /// Sealed, so the null-handle checks and interop calls below cannot be bypassed by a subclass.
  /// </summary>
  public sealed class ImageStitch : ChangedEventShareableBase, Cognex.Rbbt.IObject
  {
    /// <summary>
    /// Compile-time long constants whose names match the two buffer-state properties; no member of
    /// this class reads them.
    /// </summary>
    public const long SfBlendingBufferAllocated = 1L;
    public const long SfNumberOfBlendedImages = 2L;

    /// <summary>
    /// Holds the only link to the native instance, assigned once in one of the two constructors;
    /// every instance member reads it through Handle or ToHandle.
    /// </summary>
    private InteropHandle _interopHandle;

    public override IInteropHandle Handle => _interopHandle;

    public ImageStitch()
    {
      // The native call returns a status and writes the new instance to the out parameter;
      // ThrowIfError runs before the handle is wrapped, so a failed construction throws and wraps
      // nothing.
      var result = InteropSupport.MivaNix_ImageProcessing_ImageStitch_Construct_(out var _OutResult_);
      result.ThrowIfError();
      _interopHandle = new InteropHandle(_OutResult_); 
    }

    /// <summary>
    /// Wraps an existing native instance as given, without calling Construct and without checking
    /// the handle for null.
    /// </summary>
    internal ImageStitch(InteropHandle handle)
    {
      _interopHandle = handle;
    }

    /// <summary>
    /// Custom accessors route subscription through EventManager instead of a managed delegate
    /// field, so handlers are held on the native side of the event.
    /// </summary>
    public override event System.EventHandler<ChangedEventArgs> Changed
    {
      add
      {
        if (_interopHandle == null)
        {
          throw new System.ObjectDisposedException(nameof(Handle));
        }
        // The 0L argument is passed unchanged to EventManager, and Unsubscribe below passes the
        // same value, so add and remove must agree on it.
        EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
      }
      remove
      {
        if (_interopHandle == null)
        {
          throw new System.ObjectDisposedException(nameof(Handle));
        }
        EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
      }
    }

    /// <summary>
    /// Groups the P/Invoke declarations; each extern returns an InstanceData status that callers
    /// must check, and any result comes back through an out parameter.
    /// </summary>
    private class InteropSupport
    {
      [DllImport("MivaNix.ImageProcessing.ffi.dll")]
      public static extern InstanceData MivaNix_ImageProcessing_ImageStitch_Construct_([Out] out InstanceData _OutResult_);

      /// <summary>
      /// The bool is marshalled as a one-byte I1 value instead of the default four-byte Win32 BOOL,
      /// so the native side must write a single byte.
      /// </summary>
      [DllImport("MivaNix.ImageProcessing.ffi.dll")]
      public static extern InstanceData MivaNix_ImageProcessing_ImageStitch_Get_BlendingBufferAllocated([In] nint instance, [Out, MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

      [DllImport("MivaNix.ImageProcessing.ffi.dll")]
      public static extern InstanceData MivaNix_ImageProcessing_ImageStitch_Get_NumberOfBlendedImages([In] nint instance, [Out] out System.Int32 _OutResult_);

      /// <summary>
      /// Backs the override of ChangedEventSuspended; the value is an int rather than a bool.
      /// </summary>
      [DllImport("MivaNix.ImageProcessing.ffi.dll")]
      public static extern InstanceData MivaNix_ImageProcessing_ImageStitch_Get_ChangedEventSuspended([In] nint instance, [Out] out System.Int32 _OutResult_);

      /// <summary>
      /// Takes the transform by handle, so rootFromBlending must itself wrap a live native object.
      /// </summary>
      [DllImport("MivaNix.ImageProcessing.ffi.dll")]
      public static extern InstanceData MivaNix_ImageProcessing_ImageStitch_AllocateBlendingBuffer_0_int32_t_1_int32_t_2_const_MivaNix_Transform2DLinear_ref_([In] nint instance, [In] System.Int32 width, [In] System.Int32 height, [In] nint rootFromBlending);

      [DllImport("MivaNix.ImageProcessing.ffi.dll")]
      public static extern InstanceData MivaNix_ImageProcessing_ImageStitch_DeallocateBlendingBuffer_([In] nint instance);

      [DllImport("MivaNix.ImageProcessing.ffi.dll")]
      public static extern InstanceData MivaNix_ImageProcessing_ImageStitch_BlendImageIntoBuffer_0_const_MivaNix_Image8Grey_ref__1_const_MivaNix_Image8Grey_ptr_([In] nint instance, [In] nint inputImage, [In] nint inputImageWeights);

      [DllImport("MivaNix.ImageProcessing.ffi.dll")]
      public static extern InstanceData MivaNix_ImageProcessing_ImageStitch_BlendImageIntoBufferUsingInputImageMask_0_const_MivaNix_Image8Grey_ref__1_const_MivaNix_Image8Grey_ptr__2_const_MivaNix_Image8Grey_ref__3_int32_t_4_int32_t([In] nint instance, [In] nint inputImage, [In] nint inputImageWeights, [In] nint inputImageMask, [In] System.Int32 inputImageMaskOffsetX, [In] System.Int32 inputImageMaskOffsetY);

      /// <summary>
      /// Has no instance parameter, which is why the managed FillDefaultWeightImage is static and
      /// skips the handle check.
      /// </summary>
      [DllImport("MivaNix.ImageProcessing.ffi.dll")]
      public static extern InstanceData MivaNix_ImageProcessing_ImageStitch_FillDefaultWeightImage_0_MivaNix_Image8Grey_ref_([In, Out] nint weightImage);

      [DllImport("MivaNix.ImageProcessing.ffi.dll")]
      public static extern InstanceData MivaNix_ImageProcessing_ImageStitch_FillDestinationImageFromBuffer_0_MivaNix_Image8Grey_ref_const_([In] nint instance, [In] nint destinationImage);

      [DllImport("MivaNix.ImageProcessing.ffi.dll")]
      public static extern InstanceData MivaNix_ImageProcessing_ImageStitch_FillDestinationImageFromBufferUsingUnfilledPixelValue_0_MivaNix_Image8Grey_ref__1_uint8_tconst_([In] nint instance, [In] nint destinationImage, [In] System.Byte unfilledPixelValue);

      [DllImport("MivaNix.ImageProcessing.ffi.dll")]
      public static extern InstanceData MivaNix_ImageProcessing_ImageStitch_FillDestinationImageMaskFromBuffer_0_MivaNix_Image8Grey_ref_const_([In] nint instance, [In] nint destinationImageMask);

      /// <summary>
      /// The two destination images are declared In, Out because the native call writes into them
      /// through their handles.
      /// </summary>
      [DllImport("MivaNix.ImageProcessing.ffi.dll")]
      public static extern InstanceData MivaNix_ImageProcessing_ImageStitch_OverwriteImage_0_const_MivaNix_Image8Grey_ref__1_MivaNix_Image8Grey_ref__2_MivaNix_Image8Grey_ptr_([In] nint inputImage, [In, Out] nint destinationImage, [In, Out] nint destinationImageMask);

      [DllImport("MivaNix.ImageProcessing.ffi.dll")]
      public static extern InstanceData MivaNix_ImageProcessing_ImageStitch_OverwriteImageUsingInputImageMask_0_const_MivaNix_Image8Grey_ref__1_const_MivaNix_Image8Grey_ref__2_int32_t_3_int32_t_4_MivaNix_Image8Grey_ref__5_MivaNix_Image8Grey_ptr_([In] nint inputImage, [In] nint inputImageMask, [In] System.Int32 inputImageMaskOffsetX, [In] System.Int32 inputImageMaskOffsetY, [In, Out] nint destinationImage, [In, Out] nint destinationImageMask);

      [DllImport("MivaNix.ImageProcessing.ffi.dll")]
      public static extern InstanceData MivaNix_ImageProcessing_ImageStitch_ResumeAndRaiseChangedEvent_([In] nint instance);

      [DllImport("MivaNix.ImageProcessing.ffi.dll")]
      public static extern InstanceData MivaNix_ImageProcessing_ImageStitch_SuspendChangedEvent_([In] nint instance);

      [DllImport("MivaNix.ImageProcessing.ffi.dll")]
      public static extern InstanceData MivaNix_ImageProcessing_ImageStitch_GetTypeMeta_const_([In] nint instance, [Out] out InstanceData _OutResult_);

      [DllImport("MivaNix.ImageProcessing.ffi.dll")]
      public static extern InstanceData MivaNix_ImageProcessing_ImageStitch_ToString_([In] nint instance, [Out] out nint _OutResult_);

      /// <summary>
      /// These getters read the two Sf values from the native side; the managed constants above are
      /// fixed literals and are not loaded through them.
      /// </summary>
      [DllImport("MivaNix.ImageProcessing.ffi.dll")]
      public static extern InstanceData MivaNix_ImageProcessing_ImageStitch_Member_Get_SfBlendingBufferAllocated([Out, MarshalAs(UnmanagedType.I8)] out long _OutResult_);

      [DllImport("MivaNix.ImageProcessing.ffi.dll")]
      public static extern InstanceData MivaNix_ImageProcessing_ImageStitch_Member_Get_SfNumberOfBlendedImages([Out, MarshalAs(UnmanagedType.I8)] out long _OutResult_);

      /// <summary>
      /// The callback delegate and releaseGCHandle are passed to native code, which can call back
      /// into managed code later.
      /// </summary>
      [DllImport("MivaNix.ImageProcessing.ffi.dll")]
      public static extern InstanceData MivaNix_ImageProcessing_ImageStitch_ChangedEvent_Subscribe([In] nint instance, [In, MarshalAs(UnmanagedType.I8)] long subscriberId, ImageStitchChangedEventCallback callback, nint releaseGCHandle);

      [DllImport("MivaNix.ImageProcessing.ffi.dll")]
      public static extern InstanceData MivaNix_ImageProcessing_ImageStitch_ChangedEvent_Unsubscribe([In] nint instance, [In, MarshalAs(UnmanagedType.I8)] long subscriberId);

      /// <summary>
      /// The managed shape of the native callback; sender and arg0 arrive as InstanceData and are
      /// turned into objects before the event is raised.
      /// </summary>
      public delegate void ImageStitchChangedEventCallback([In] InstanceData sender, [Out] InstanceData arg0);

      public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
      {
        /// <summary>
        /// Keeps a reference to the delegate handed to native code; without it the garbage
        /// collector could collect the delegate while native code still calls it.
        /// </summary>
        ImageStitchChangedEventCallback callback;

        public ChangedEvent()
        {
          // Builds the callback once per handler, so Subscribe always passes the same delegate
          // instance.
          callback = (sender, arg0) =>
          {
            // Converts the native sender to a plain object and the argument to ChangedEventArgs,
            // then forwards both to the base class's Raise.
            Raise(sender.GetObject<object>(), arg0.GetObject<ChangedEventArgs>());
          };
        }

        /// <summary>
        /// Called by the InteropEventHandler base; a failed native subscription throws instead of
        /// leaving a handler that never fires.
        /// </summary>
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
        {
          InteropSupport.MivaNix_ImageProcessing_ImageStitch_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }

        protected override void Unsubscribe(nint eventOwner, long subscriberId)
        {
          InteropSupport.MivaNix_ImageProcessing_ImageStitch_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
    }

    /// <summary>
    /// Each read crosses into native code; the value is not cached, so two reads can differ if the
    /// native state changes between them.
    /// </summary>
    public bool BlendingBufferAllocated
    {
      get
      {
        if (_interopHandle == null)
        {
          throw new System.ObjectDisposedException(nameof(Handle));
        }
        // The out value is returned only after ThrowIfError, so a failed call throws instead of
        // returning false.
        var result = InteropSupport.MivaNix_ImageProcessing_ImageStitch_Get_BlendingBufferAllocated(this.ToHandle(), out var _OutResult_);
        result.ThrowIfError();
        return _OutResult_;
      }
    }

    public int NumberOfBlendedImages
    {
      get
      {
        if (_interopHandle == null)
        {
          throw new System.ObjectDisposedException(nameof(Handle));
        }
        var result = InteropSupport.MivaNix_ImageProcessing_ImageStitch_Get_NumberOfBlendedImages(this.ToHandle(), out var _OutResult_);
        result.ThrowIfError();
        return _OutResult_;
      }
    }

    /// <summary>
    /// Overrides the base property by reading the count from the native instance on every access.
    /// </summary>
    public override int ChangedEventSuspended
    {
      get
      {
        if (_interopHandle == null)
        {
          throw new System.ObjectDisposedException(nameof(Handle));
        }
        var result = InteropSupport.MivaNix_ImageProcessing_ImageStitch_Get_ChangedEventSuspended(this.ToHandle(), out var _OutResult_);
        result.ThrowIfError();
        return _OutResult_;
      }
    }

    /// <summary>
    /// width and height go to native code without managed validation; any range check on them
    /// happens there.
    /// </summary>
    public void AllocateBlendingBuffer(int width, int height, Transform2DLinear rootFromBlending)
    {
      if (_interopHandle == null)
      {
        throw new System.ObjectDisposedException(nameof(Handle));
      }
      // rootFromBlending.ToHandle() is called on the argument, so it must refer to a live
      // Transform2DLinear.
      var result = InteropSupport.MivaNix_ImageProcessing_ImageStitch_AllocateBlendingBuffer_0_int32_t_1_int32_t_2_const_MivaNix_Transform2DLinear_ref_(this.ToHandle(), width, height, rootFromBlending.ToHandle());
      result.ThrowIfError();
    }

    public void DeallocateBlendingBuffer()
    {
      if (_interopHandle == null)
      {
        throw new System.ObjectDisposedException(nameof(Handle));
      }
      var result = InteropSupport.MivaNix_ImageProcessing_ImageStitch_DeallocateBlendingBuffer_(this.ToHandle());
      result.ThrowIfError();
    }

    /// <summary>
    /// Both images go to native code by handle; neither image is checked in managed code before the
    /// call.
    /// </summary>
    public void BlendImageIntoBuffer(Image8Grey inputImage, Image8Grey inputImageWeights)
    {
      if (_interopHandle == null)
      {
        throw new System.ObjectDisposedException(nameof(Handle));
      }
      var result = InteropSupport.MivaNix_ImageProcessing_ImageStitch_BlendImageIntoBuffer_0_const_MivaNix_Image8Grey_ref__1_const_MivaNix_Image8Grey_ptr_(this.ToHandle(), inputImage.ToHandle(), inputImageWeights.ToHandle());
      result.ThrowIfError();
    }

    /// <summary>
    /// The mask offsets are passed as given, so negative values or values beyond the image are not
    /// rejected in managed code.
    /// </summary>
    public void BlendImageIntoBufferUsingInputImageMask(Image8Grey inputImage, Image8Grey inputImageWeights, Image8Grey inputImageMask, int inputImageMaskOffsetX, int inputImageMaskOffsetY)
    {
      if (_interopHandle == null)
      {
        throw new System.ObjectDisposedException(nameof(Handle));
      }
      var result = InteropSupport.MivaNix_ImageProcessing_ImageStitch_BlendImageIntoBufferUsingInputImageMask_0_const_MivaNix_Image8Grey_ref__1_const_MivaNix_Image8Grey_ptr__2_const_MivaNix_Image8Grey_ref__3_int32_t_4_int32_t(this.ToHandle(), inputImage.ToHandle(), inputImageWeights.ToHandle(), inputImageMask.ToHandle(), inputImageMaskOffsetX, inputImageMaskOffsetY);
      result.ThrowIfError();
    }

    /// <summary>
    /// Static: it works only on the given image and needs no ImageStitch instance, so no disposal
    /// check is made.
    /// </summary>
    public static void FillDefaultWeightImage(Image8Grey weightImage)
    {
      var result = InteropSupport.MivaNix_ImageProcessing_ImageStitch_FillDefaultWeightImage_0_MivaNix_Image8Grey_ref_(weightImage.ToHandle());
      result.ThrowIfError();
    }

    /// <summary>
    /// The destination image is written through its handle, so the caller keeps ownership of it.
    /// </summary>
    public void FillDestinationImageFromBuffer(Image8Grey destinationImage)
    {
      if (_interopHandle == null)
      {
        throw new System.ObjectDisposedException(nameof(Handle));
      }
      var result = InteropSupport.MivaNix_ImageProcessing_ImageStitch_FillDestinationImageFromBuffer_0_MivaNix_Image8Grey_ref_const_(this.ToHandle(), destinationImage.ToHandle());
      result.ThrowIfError();
    }

    /// <summary>
    /// unfilledPixelValue covers the full byte range 0 to 255 and is passed without conversion.
    /// </summary>
    public void FillDestinationImageFromBufferUsingUnfilledPixelValue(Image8Grey destinationImage, byte unfilledPixelValue)
    {
      if (_interopHandle == null)
      {
        throw new System.ObjectDisposedException(nameof(Handle));
      }
      var result = InteropSupport.MivaNix_ImageProcessing_ImageStitch_FillDestinationImageFromBufferUsingUnfilledPixelValue_0_MivaNix_Image8Grey_ref__1_uint8_tconst_(this.ToHandle(), destinationImage.ToHandle(), unfilledPixelValue);
      result.ThrowIfError();
    }

    /// <summary>
    /// Same pattern as the fill methods above, writing into a caller-owned mask image.
    /// </summary>
    public void FillDestinationImageMaskFromBuffer(Image8Grey destinationImageMask)
    {
      if (_interopHandle == null)
      {
        throw new System.ObjectDisposedException(nameof(Handle));
      }
      var result = InteropSupport.MivaNix_ImageProcessing_ImageStitch_FillDestinationImageMaskFromBuffer_0_MivaNix_Image8Grey_ref_const_(this.ToHandle(), destinationImageMask.ToHandle());
      result.ThrowIfError();
    }

    /// <summary>
    /// Static and independent of any blending buffer; it works only on the three images passed in.
    /// </summary>
    public static void OverwriteImage(Image8Grey inputImage, Image8Grey destinationImage, Image8Grey destinationImageMask)
    {
      var result = InteropSupport.MivaNix_ImageProcessing_ImageStitch_OverwriteImage_0_const_MivaNix_Image8Grey_ref__1_MivaNix_Image8Grey_ref__2_MivaNix_Image8Grey_ptr_(inputImage.ToHandle(), destinationImage.ToHandle(), destinationImageMask.ToHandle());
      result.ThrowIfError();
    }

    /// <summary>
    /// The argument order here differs from the native name's layout only in the C# parameter
    /// names; values are forwarded in exactly the declared order.
    /// </summary>
    public static void OverwriteImageUsingInputImageMask(Image8Grey inputImage, Image8Grey inputImageMask, int inputImageMaskOffsetX, int inputImageMaskOffsetY, Image8Grey destinationImage, Image8Grey destinationImageMask)
    {
      var result = InteropSupport.MivaNix_ImageProcessing_ImageStitch_OverwriteImageUsingInputImageMask_0_const_MivaNix_Image8Grey_ref__1_const_MivaNix_Image8Grey_ref__2_int32_t_3_int32_t_4_MivaNix_Image8Grey_ref__5_MivaNix_Image8Grey_ptr_(inputImage.ToHandle(), inputImageMask.ToHandle(), inputImageMaskOffsetX, inputImageMaskOffsetY, destinationImage.ToHandle(), destinationImageMask.ToHandle());
      result.ThrowIfError();
    }

    /// <summary>
    /// Native code handles both resuming and raising, so subscribers attached through Changed may
    /// run before this method returns.
    /// </summary>
    public override void ResumeAndRaiseChangedEvent()
    {
      if (_interopHandle == null)
      {
        throw new System.ObjectDisposedException(nameof(Handle));
      }
      var result = InteropSupport.MivaNix_ImageProcessing_ImageStitch_ResumeAndRaiseChangedEvent_(this.ToHandle());
      result.ThrowIfError();
    }

    /// <summary>
    /// Like the other overrides, it forwards to native code, which keeps the suspension state that
    /// ChangedEventSuspended reads.
    /// </summary>
    public override void SuspendChangedEvent()
    {
      if (_interopHandle == null)
      {
        throw new System.ObjectDisposedException(nameof(Handle));
      }
      var result = InteropSupport.MivaNix_ImageProcessing_ImageStitch_SuspendChangedEvent_(this.ToHandle());
      result.ThrowIfError();
    }

    public override TypeMeta GetTypeMeta()
    {
      if (_interopHandle == null)
      {
        throw new System.ObjectDisposedException(nameof(Handle));
      }
      var result = InteropSupport.MivaNix_ImageProcessing_ImageStitch_GetTypeMeta_const_(this.ToHandle(), out var _OutResult_);
      result.ThrowIfError();
      // The returned InstanceData is converted to a managed TypeMeta only after the status has
      // been checked.
      return _OutResult_.GetObject<TypeMeta>();
    }

    public override string ToString()
    {
      if (_interopHandle == null)
      {
        throw new System.ObjectDisposedException(nameof(Handle));
      }
      var result = InteropSupport.MivaNix_ImageProcessing_ImageStitch_ToString_(this.ToHandle(), out var _OutResult_);
      result.ThrowIfError();
      // The native call returns a pointer, and Conversion.GetString turns it into the managed
      // string.
      return Conversion.GetString(_OutResult_);
    }

    /// <summary>
    /// Throws instead of returning a value when the handle is missing, so a wrapper with a null
    /// handle cannot be used as a dictionary key.
    /// </summary>
    public override int GetHashCode()
    {
      if (Handle == null)
      {
        throw new System.ObjectDisposedException(nameof(Handle));
      }

      // Hashing the address keeps hash codes consistent with Equals: two wrappers around one
      // native instance hash the same.
      return Handle.Address.GetHashCode();
    }

    public override bool Equals(object obj)
    {
      // The type pattern also fails for null, so Equals(null) returns false without touching any
      // handle.
      if (!(obj is ImageStitch other))
      {
        return false;
      }
      else
      {
        // Equality is decided by comparing native addresses. Only an ImageStitch at this native
        // address counts as equal.
        return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
      }
    }

    public static bool operator ==(ImageStitch a, ImageStitch b)
    {
      // Casting to object forces a reference comparison, so the null test does not call this
      // operator again.
      var leftIsNull = (object)a == null;
      if (leftIsNull)
      {
        return (object)b == null;
      }
      else
      {
        // With a non-null left operand, a null right operand reaches Equals and gives false
        // through the type pattern there.
        return a.Equals(b);
      }
    }

    public static bool operator !=(ImageStitch a, ImageStitch b)
    {
      // Defined as the negation of == so the two operators always agree, including when either
      // side is null.
      return !(a == b);
    }
  }
}
