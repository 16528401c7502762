namespace MivaNix.ImageProcessing
{
    using System;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using MivaNix;
    using MivaNix.Meta;
    using int32_t = System.Int32;
    using int64_t = System.Int64;
    using intptr_t = System.IntPtr;
    using size_t = System.IntPtr;
    using uint32_t = System.UInt32;
    using uintptr_t = System.IntPtr;

    /// <summary>
    /// A managed wrapper around one native affine transform instance. All state lives on the native
    /// side, and every property reads or writes it through a call into native code.
    /// </summary>
    public sealed class AffineTransform : MivaNix.ChangedEventShareableBase, Cognex.Rbbt.IObject
    {
        #region Member Private Variables
        /// <summary>
        /// Null means no native instance is attached. Each member checks it first and throws
        /// ObjectDisposedException rather than pass a null handle to native code.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        #endregion

        #region Properties
        /// <summary>
        /// Gets interop handle.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get
            {
                // Returns the same handle object that is stored, without wrapping or copying it,
                // so handle identity is kept.
                return _interopHandle;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor 
        /// </summary>
        public AffineTransform()
        {
            Cognex.Rbbt.Interop.InstanceData ownerInstance;
            // The native constructor reports failure through the returned error holder, and the
            // new instance comes back only through the out value.
            Cognex.Rbbt.Interop.InstanceData errorHolder = InteropSupport.MivaNix_ImageProcessing_AffineTransform_Construct_(out ownerInstance);
            // Checked before the handle is wrapped. If construction fails, the exception leaves no
            // managed object holding a half-made native instance.
            errorHolder.ThrowIfError();

            // From here on, every member treats a non-null handle as meaning the native instance
            // exists.
            _interopHandle = new InteropHandle(ownerInstance);
        }
        #endregion

        #region Internal Constructors
        /// <summary>
        /// Constructs an AffineTransform instance using an InteropHandle.
        /// </summary>
        internal AffineTransform(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            // Wraps a native instance that already exists, for example one returned from native
            // code, without calling the native constructor again. The handle is stored as given,
            // so a null handle makes every later member throw ObjectDisposedException.
            _interopHandle = handle;
        }
        #endregion

        #region Events
        /// <summary>
        /// Signaled when a property of this object is changed.
        /// </summary>
        public override event System.EventHandler<MivaNix.ChangedEventArgs> Changed
        {
            add
            {
                // A null handle marks an object with no native instance behind it. Subscribing
                // must fail here, before the event manager sees the handle.
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Subscription goes through the shared event manager, keyed by this object's
                // handle and the event index 0. ChangedEvent is named as the handler type, so the
                // manager creates the native bridge only when it needs one.
                Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Uses the same handle and event index 0 as add. A handler that was never added
                // has no matching entry to remove.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.ChangedEventArgs>(Handle, 0L, value);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the plane 0 color used for filling out-of-bound pixels color images clipped using the ClipFillValue clip mode.
        /// Type: int32_t
        /// </summary>
        public int32_t ClipFillPlane0Value
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                int32_t returnValue;
                // The value comes only through the out parameter and is returned only after the
                // error check passes.
                Cognex.Rbbt.Interop.InstanceData errorHolder = InteropSupport.MivaNix_ImageProcessing_AffineTransform_Get_ClipFillPlane0Value(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
                errorHolder.ThrowIfError();

                return returnValue;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // The value goes to native code unchanged. Any range rules for it are applied by
                // the native side, which reports them through the error holder.
                Cognex.Rbbt.Interop.InstanceData errorHolder = InteropSupport.MivaNix_ImageProcessing_AffineTransform_Set_ClipFillPlane0Value(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                errorHolder.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets the plane 1 color used for filling out-of-bound pixels color images clipped using the ClipFillValue clip mode.
        /// Type: int32_t
        /// </summary>
        public int32_t ClipFillPlane1Value
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                int32_t returnValue;
                Cognex.Rbbt.Interop.InstanceData errorHolder = InteropSupport.MivaNix_ImageProcessing_AffineTransform_Get_ClipFillPlane1Value(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
                errorHolder.ThrowIfError();

                return returnValue;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData errorHolder = InteropSupport.MivaNix_ImageProcessing_AffineTransform_Set_ClipFillPlane1Value(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                errorHolder.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets the plane 2 color used for filling out-of-bound pixels color images clipped using the ClipFillValue clip mode.
        /// Type: int32_t
        /// </summary>
        public int32_t ClipFillPlane2Value
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                int32_t returnValue;
                Cognex.Rbbt.Interop.InstanceData errorHolder = InteropSupport.MivaNix_ImageProcessing_AffineTransform_Get_ClipFillPlane2Value(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
                errorHolder.ThrowIfError();

                return returnValue;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData errorHolder = InteropSupport.MivaNix_ImageProcessing_AffineTransform_Set_ClipFillPlane2Value(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                errorHolder.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets the color used for filling out-of-bound pixels using the ClipFillValue clip mode.
        /// Type: int32_t
        /// </summary>
        public int32_t ClipFillValue
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                int32_t returnValue;
                Cognex.Rbbt.Interop.InstanceData errorHolder = InteropSupport.MivaNix_ImageProcessing_AffineTransform_Get_ClipFillValue(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
                errorHolder.ThrowIfError();

                return returnValue;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // The single fill value is for greyscale images, while colour images use the three
                // plane values instead.
                Cognex.Rbbt.Interop.InstanceData errorHolder = InteropSupport.MivaNix_ImageProcessing_AffineTransform_Set_ClipFillValue(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                errorHolder.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets the clip mode.
        /// 
        ///   - ClipFillValue - Exclude out-of-bound pixels from the output ROI, and fill missing pixels with a constant value specified in the ClipFillValue (or ClipFillPlane0Value, ClipFillPlane1Value, and ClipFillPlane2Value in the case of color images) parameter.
        /// 
        ///   - ClipToValidData - Exclude out-of-bound pixels from the output ROI.
        /// 
        ///   - NoClipping - Include out-of-bound pixels in the output ROI.
        /// Type: AffineTransformClipModeConstants
        /// </summary>
        public MivaNix.ImageProcessing.AffineTransformClipModeConstants ClipMode
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                MivaNix.ImageProcessing.AffineTransformClipModeConstants returnValue;
                Cognex.Rbbt.Interop.InstanceData errorHolder = InteropSupport.MivaNix_ImageProcessing_AffineTransform_Get_ClipMode(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
                errorHolder.ThrowIfError();

                return returnValue;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // The clip mode decides whether the fill values are used and whether the mask from
                // Execute holds meaning.
                Cognex.Rbbt.Interop.InstanceData errorHolder = InteropSupport.MivaNix_ImageProcessing_AffineTransform_Set_ClipMode(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                errorHolder.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets the sampling mode.
        /// 
        ///   - Bilinear - Determine optimal pixel sampling, prioritizing accuracy.
        /// 
        ///   - NearestNeighbor - Determine optimal pixel sampling, prioritizing speed.
        /// Type: AffineTransformSamplingModeConstants
        /// </summary>
        public MivaNix.ImageProcessing.AffineTransformSamplingModeConstants SamplingMode
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                MivaNix.ImageProcessing.AffineTransformSamplingModeConstants returnValue;
                Cognex.Rbbt.Interop.InstanceData errorHolder = InteropSupport.MivaNix_ImageProcessing_AffineTransform_Get_SamplingMode(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
                errorHolder.ThrowIfError();

                return returnValue;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData errorHolder = InteropSupport.MivaNix_ImageProcessing_AffineTransform_Set_SamplingMode(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                errorHolder.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets the horizontal scaling ratio; a value of 1.0 indicates that the output-clipped RGB image has the same width as the supplied input image.
        /// Type: double
        /// </summary>
        public double ScalingX
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                double returnValue;
                Cognex.Rbbt.Interop.InstanceData errorHolder = InteropSupport.MivaNix_ImageProcessing_AffineTransform_Get_ScalingX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
                errorHolder.ThrowIfError();

                return returnValue;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // A ratio of 1.0 keeps the output width equal to the input width. For example, 0.5
                // on a 640-pixel-wide input aims at a 320-pixel output.
                Cognex.Rbbt.Interop.InstanceData errorHolder = InteropSupport.MivaNix_ImageProcessing_AffineTransform_Set_ScalingX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                errorHolder.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets the vertical scaling ratio; a value of 1.0 indicates that the output-clipped RGB image has the same height as the supplied input image.
        /// Type: double
        /// </summary>
        public double ScalingY
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                double returnValue;
                Cognex.Rbbt.Interop.InstanceData errorHolder = InteropSupport.MivaNix_ImageProcessing_AffineTransform_Get_ScalingY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
                errorHolder.ThrowIfError();

                return returnValue;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // A ratio of 1.0 keeps the output height equal to the input height. For example,
                // 2.0 on a 480-pixel-high input aims at a 960-pixel output.
                Cognex.Rbbt.Interop.InstanceData errorHolder = InteropSupport.MivaNix_ImageProcessing_AffineTransform_Set_ScalingY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                errorHolder.ThrowIfError();
            }
        }

        /// <summary>
        /// Suspension count for the changed event. Changed event that occur when the count is greater than zero are suppressed.
        /// Type: int32_t
        /// </summary>
        public override int32_t ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                int32_t returnValue;
                // This is read-only here. The count changes only through SuspendChangedEvent and
                // ResumeAndRaiseChangedEvent, which means the two calls must be paired, or events
                // stay suppressed.
                Cognex.Rbbt.Interop.InstanceData errorHolder = InteropSupport.MivaNix_ImageProcessing_AffineTransform_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out returnValue);
                errorHolder.ThrowIfError();

                return returnValue;
            }
        }
        #endregion

        #region Member Functions
        /// <summary>
        /// Transforms the given image using the affine transform, returning the result in a new image container of the same type; supports color images.
        /// </summary>
        /// <returns>
        /// Returns the image transformed to the rectangle region using the affine transform.
        /// Type: std::shared_ptr&lt; Cognex::Vision::IImage &gt;
        /// </returns>
        /// <overloads>
        /// Execute(Cognex::Vision::IImage const &amp;, Cognex::Vision::RectangleAffine const *, std::shared_ptr&lt; Cognex::Vision::Image8Grey &gt; &amp;)
        /// Execute(Cognex::Vision::IImage const &amp;, Cognex::Vision::RectangleAffine const *)
        /// </overloads>
        /// <param name="inputImage">
        /// Input 8-bit or 16-bit greyscale or RBG color image.
        /// </param>
        /// <param name="region">
        /// Region containing the area that is to be transformed into the output image.
        /// </param>
        /// <param name="outputImageMask">
        /// Returns a grayscale image containing a for every output image pixel corresponding to a valid input image pixel, and a 0 for an output pixel corresponding to an out-of-bounds input image location. This return parameter is only valid if the clip mode is set to ClipToValidData or NoClipping; in this case, FillClipped ignores the image container the user has passed in for this parameter and returns a new image container with the output marked pixels.
        /// </param>
        public MivaNix.IImage Execute(MivaNix.IImage inputImage, MivaNix.RectangleAffine region, out MivaNix.Image8Grey outputImageMask)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Both the mask and the result come back as native instance data through out
            // parameters, and are only read once the error check has passed. The region goes in
            // through the same handle conversion as the image.
            Cognex.Rbbt.Interop.InstanceData errorHolder = InteropSupport.MivaNix_ImageProcessing_AffineTransform_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_RectangleAffine_ptr__2_std_shared_ptr_MivaNix_Image8Grey__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(inputImage), Cognex.Rbbt.Interop.Conversion.ToHandle(region), out Cognex.Rbbt.Interop.InstanceData _local_outputImageMask_, out Cognex.Rbbt.Interop.InstanceData _local_outReturnValue_);
            // If the native call fails, this throws before either out value is converted, so
            // outputImageMask is never assigned on the error path.
            errorHolder.ThrowIfError();

            // The mask is converted as its own object and is kept apart from the returned image.
            // Its contents hold meaning only under the clip modes named in the summary,
            // ClipToValidData and NoClipping.
            outputImageMask = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Image8Grey>(_local_outputImageMask_);

            // The result is typed through the image interface, so its concrete image type follows
            // the input image.
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage>(_local_outReturnValue_);
        }

        /// <summary>
        /// Transforms the given image using the affine transform, returning the result in a new image container of the same type; supports color images.
        /// </summary>
        /// <returns>
        /// Returns the image transformed to the rectangle region using the affine transform.
        /// Type: std::shared_ptr&lt; Cognex::Vision::IImage &gt;
        /// </returns>
        /// <overloads>
        /// Execute(Cognex::Vision::IImage const &amp;, Cognex::Vision::RectangleAffine const *, std::shared_ptr&lt; Cognex::Vision::Image8Grey &gt; &amp;)
        /// Execute(Cognex::Vision::IImage const &amp;, Cognex::Vision::RectangleAffine const *)
        /// </overloads>
        /// <param name="inputImage">
        /// Input 8-bit or 16-bit greyscale or RBG color image.
        /// </param>
        /// <param name="region">
        /// Region containing the area that is to be transformed into the output image.
        /// </param>
        public MivaNix.IImage Execute(MivaNix.IImage inputImage, MivaNix.RectangleAffine region)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Same as the mask overload, but without a mask out value. Use this form when the
            // valid-pixel mask is not needed.
            Cognex.Rbbt.Interop.InstanceData errorHolder = InteropSupport.MivaNix_ImageProcessing_AffineTransform_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_RectangleAffine_ptr_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(inputImage), Cognex.Rbbt.Interop.Conversion.ToHandle(region), out Cognex.Rbbt.Interop.InstanceData _local_outReturnValue_);
            errorHolder.ThrowIfError();

            // Converted only after the error check, so a failed call never returns a partly built
            // image.
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage>(_local_outReturnValue_);
        }

        /// <summary>
        /// Resumes sending changed events and sends a changed event.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // This resumes and also raises one Changed event, so subscribers hear once about
            // changes made while events were suppressed.
            Cognex.Rbbt.Interop.InstanceData errorHolder = InteropSupport.MivaNix_ImageProcessing_AffineTransform_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            errorHolder.ThrowIfError();
        }

        /// <summary>
        /// Suspends sending changed events.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Each call adds to the suspension count read by ChangedEventSuspended. Changed events
            // stay suppressed while that count is above zero.
            Cognex.Rbbt.Interop.InstanceData errorHolder = InteropSupport.MivaNix_ImageProcessing_AffineTransform_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            errorHolder.ThrowIfError();
        }

        /// <summary>
        /// Explicitly returns the static meta-data of this instance.
        /// </summary>
        /// <returns>
        /// Returns the static meta-data of the reference-counted type.
        /// Type: Cognex::Vision::Meta::TypeMeta const *
        /// </returns>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // The metadata comes back as native instance data and is wrapped only after the error
            // check passes.
            Cognex.Rbbt.Interop.InstanceData errorHolder = InteropSupport.MivaNix_ImageProcessing_AffineTransform_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out Cognex.Rbbt.Interop.InstanceData _local_outReturnValue_);
            errorHolder.ThrowIfError();

            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_local_outReturnValue_);
        }

        /// <summary>
        /// toString
        /// </summary>
        /// <returns>
        /// Type: std::string
        /// </returns>
        public override string ToString()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // The string comes back as a native pointer and is turned into a managed string only
            // after the error check.
            Cognex.Rbbt.Interop.InstanceData errorHolder = InteropSupport.MivaNix_ImageProcessing_AffineTransform_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out intptr_t returnValue);
            errorHolder.ThrowIfError();

            // Converts the native string into a managed string.
            return Cognex.Rbbt.Interop.Conversion.GetString(returnValue);
        }
        #endregion

        #region Equality
        /// <summary>
        /// Returns a hash code derived from the native instance address.
        /// </summary>
        public override int GetHashCode()
        {
            // This goes through the Handle property, which returns the same field that the other
            // members check.
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // The hash is taken from the native address, so two wrappers around one native
            // instance give the same hash.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Determines whether the given object refers to the same native instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A null argument returns false before any handle is touched.
            if (!(obj is AffineTransform other))
            {
                return false;
            }

            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Determines whether two instances refer to the same native instance.
        /// </summary>
        public static bool operator ==(AffineTransform a, AffineTransform b)
        {
            // Both sides are cast to object so that the null test uses reference comparison and
            // does not call this operator again. Two null operands compare as equal.
            if ((object)a == null)
            {
                return (object)b == null;
            }

            // By this point a is known to be non-null, so calling Equals on it cannot throw a null
            // reference exception.
            return a.Equals((object)b);
        }

        /// <summary>
        /// Determines whether two instances refer to different native instances.
        /// </summary>
        public static bool operator !=(AffineTransform a, AffineTransform b)
        {
            // Defined as the exact negation of ==, so the two operators always agree, including
            // for null operands.
            return !(a == b);
        }
        #endregion

        #region Public Member Variables
        /// <summary>
        /// Flag for setting and reading the horizontal scaling ratio, which determines the width of the output image.
        /// Type: int64_t
        /// </summary>
        public const long SfScalingX = 1;

        /// <summary>
        /// Flag for setting and reading the vertical scaling ratio, which determines the height of the output image.
        /// Type: int64_t
        /// </summary>
        public const long SfScalingY = 2;

        /// <summary>
        /// Flag for setting the pixel value sampling mode.
        /// Type: int64_t
        /// </summary>
        public const long SfSamplingMode = 4;

        /// <summary>
        /// Flag for setting the clip mode.
        /// Type: int64_t
        /// </summary>
        public const long SfClipMode = 8;

        /// <summary>
        /// This flag defines a fill value used for output pixels that fall outside the supplied input image region.
        /// Type: int64_t
        /// </summary>
        public const long SfClipFillValue = 16;

        /// <summary>
        /// Plane 0 (red channel) fill value used for output pixels that fall outside the supplied input image region.
        /// Type: int64_t
        /// </summary>
        public const long SfClipFillPlane0Value = 32;

        /// <summary>
        /// Plane 1 (green channel) fill value used for output pixels that fall outside the supplied input image region.
        /// Type: int64_t
        /// </summary>
        public const long SfClipFillPlane1Value = 64;

        /// <summary>
        /// Plane 2 (blue channel) fill value used for output pixels that fall outside the supplied input image region.
        /// Type: int64_t
        /// </summary>
        public const long SfClipFillPlane2Value = 128;

        #endregion

        #region Static/Instance Private Member Variables
        /// <summary>
        /// Holds every native entry point this wrapper calls. Each one returns an InstanceData that
        /// carries any native error, and the caller turns it into an exception with ThrowIfError
        /// before using any out value.
        /// </summary>
        private class InteropSupport
        {
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_Construct_(out Cognex.Rbbt.Interop.InstanceData nativeInstance);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_Get_ClipFillPlane0Value(uintptr_t instance, out int32_t value);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_Get_ClipFillPlane1Value(uintptr_t instance, out int32_t value);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_Get_ClipFillPlane2Value(uintptr_t instance, out int32_t value);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_Get_ClipFillValue(uintptr_t instance, out int32_t value);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_Get_ClipMode(uintptr_t instance, out MivaNix.ImageProcessing.AffineTransformClipModeConstants value);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_Get_SamplingMode(uintptr_t instance, out MivaNix.ImageProcessing.AffineTransformSamplingModeConstants value);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_Get_ScalingX(uintptr_t instance, out double value);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_Get_ScalingY(uintptr_t instance, out double value);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_Get_ChangedEventSuspended(uintptr_t instance, out int32_t value);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_Set_ClipFillPlane0Value(uintptr_t instance, int32_t newValue);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_Set_ClipFillPlane1Value(uintptr_t instance, int32_t newValue);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_Set_ClipFillPlane2Value(uintptr_t instance, int32_t newValue);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_Set_ClipFillValue(uintptr_t instance, int32_t newValue);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_Set_ClipMode(uintptr_t instance, MivaNix.ImageProcessing.AffineTransformClipModeConstants newValue);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_Set_SamplingMode(uintptr_t instance, MivaNix.ImageProcessing.AffineTransformSamplingModeConstants newValue);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_Set_ScalingX(uintptr_t instance, double newValue);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_Set_ScalingY(uintptr_t instance, double newValue);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_RectangleAffine_ptr__2_std_shared_ptr_MivaNix_Image8Grey__ref_(uintptr_t instance, uintptr_t inputImage, uintptr_t region, out Cognex.Rbbt.Interop.InstanceData outputImageMask, out Cognex.Rbbt.Interop.InstanceData _outReturnValue_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_RectangleAffine_ptr_(uintptr_t instance, uintptr_t inputImage, uintptr_t region, out Cognex.Rbbt.Interop.InstanceData _outReturnValue_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_ResumeAndRaiseChangedEvent_(uintptr_t instance);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_SuspendChangedEvent_(uintptr_t instance);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_GetTypeMeta_const_(uintptr_t instance, out Cognex.Rbbt.Interop.InstanceData _outReturnValue_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_ToString_(uintptr_t instance, out intptr_t _outReturnValue_);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_Member_Get_SfScalingX(out int64_t value);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_Member_Get_SfScalingY(out int64_t value);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_Member_Get_SfSamplingMode(out int64_t value);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_Member_Get_SfClipMode(out int64_t value);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_Member_Get_SfClipFillValue(out int64_t value);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_Member_Get_SfClipFillPlane0Value(out int64_t value);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_Member_Get_SfClipFillPlane1Value(out int64_t value);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_Member_Get_SfClipFillPlane2Value(out int64_t value);

            /// <summary>
            /// The second parameter is marked Out to match the native callback signature. Its
            /// marshalling must stay in step with the native declaration of the Changed event
            /// callback.
            /// </summary>
            public delegate void AffineTransformChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out] Cognex.Rbbt.Interop.InstanceData arg0);

            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.ChangedEventArgs>
            {
                /// <summary>
                /// This delegate is kept in a field, not made inline at the call, so it stays
                /// reachable for as long as this handler object lives. Native code keeps only a
                /// function pointer, and a collected delegate would leave that pointer dangling.
                /// </summary>
                AffineTransformChangedEventCallback callback;

                public ChangedEvent()
                {
                    // Built once per handler, so Subscribe always passes the same delegate
                    // instance to native code.
                    callback = (Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0) =>
                    {
                        // Both the sender and the event arguments arrive as native instance data
                        // and are wrapped into managed objects before handlers run. Handlers
                        // therefore never see raw native data.
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0));
                    };
                }

                /// <summary>
                /// The release function pointer goes to native code together with the callback.
                /// This lets the native side release the managed handle when the subscription ends,
                /// not the managed side.
                /// </summary>
                protected override void Subscribe(intptr_t eventSource, int64_t subscriberId, intptr_t releaseGCHandleFP)
                {
                    // The subscriber id comes from the event manager and must match the id later
                    // passed to Unsubscribe, or the native side cannot find the subscription to
                    // remove.
                    Cognex.Rbbt.Interop.InstanceData errorHolder = MivaNix_ImageProcessing_AffineTransform_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    errorHolder.ThrowIfError();
                }

                protected override void Unsubscribe(intptr_t eventOwner, int64_t subscriberId)
                {
                    // A native failure here surfaces as an exception through ThrowIfError, the
                    // same as on Subscribe.
                    Cognex.Rbbt.Interop.InstanceData errorHolder = MivaNix_ImageProcessing_AffineTransform_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
                    errorHolder.ThrowIfError();
                }
            }

            /// <summary>
            /// The callback parameter is marshalled as a function pointer, so the delegate passed
            /// here must outlive the native subscription.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_ChangedEvent_Subscribe(uintptr_t instance, int64_t subscriberId, AffineTransformChangedEventCallback callback, uintptr_t releaseGCHandle);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_AffineTransform_ChangedEvent_Unsubscribe(uintptr_t instance, int64_t subscriberId);
        } // end of class InteropSupport
        #endregion
    } // end of class AffineTransform
} // end of namespace MivaNix.ImageProcessing
