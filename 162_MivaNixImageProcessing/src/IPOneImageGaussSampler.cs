/*
 * Exposes a native image operator to managed code; its settings include Gaussian sigma, sampling
 * ratios, smoothness and several masks. Every property accessor and method first checks that the
 * wrapper still holds its native handle. It then forwards to a matching P/Invoke entry point in
 * the nested InteropSupport class and turns the returned InstanceData status into an exception
 * through ThrowIfError. Results come back through out parameters and are converted with
 * Conversion.GetString or GetObject. Changed-event subscriptions go through EventManager, which
 * uses the nested ChangedEvent handler to register a native callback. Equality and hashing compare
 * the native address behind the handle.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;

namespace MivaNix.ImageProcessing
{
    /// <summary>
    /// Sealed wrapper around one native operator instance. Neither constructor stores a copy of any
    /// setting in managed fields, so every property read is a fresh native call that reflects the
    /// native state at that moment, including changes made through another wrapper of the same
    /// native object.
    /// </summary>
    public sealed class IPOneImageGaussSampler : ChangedEventShareableBase, MivaNix.ImageProcessing.IIPOneImageOperator
    {
        /// <summary>
        /// Holds the only state of the wrapper, the native object pointer. Every member except
        /// Handle tests it for null and throws ObjectDisposedException before any native call, so
        /// native code is never handed a missing instance. The constructors are the only members
        /// that assign it.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// The twenty Sf constants are distinct powers of two from 2 to the 0 up to 2 to the 19, so
        /// any combination can be ORed into one long and each member tested back with AND, without
        /// overlap. For example, SfSampleX | SfSampleY is 4 | 8 = 12, and 12 &amp; SfSampleY is 8,
        /// which is non-zero. Adding a new constant needs the next unused power, 1048576, to keep
        /// that property.
        /// </summary>
        public const long SfEnabled = 1L;
        public const long SfOperatorName = 2L;
        public const long SfSampleX = 4L;
        public const long SfSampleY = 8L;
        public const long SfSmoothnessX = 16L;
        public const long SfSmoothnessY = 32L;
        public const long SfMagnitudeShift = 64L;
        public const long SfSigmaX = 128L;
        public const long SfSigmaY = 256L;
        public const long SfInputImageMask = 512L;
        public const long SfInputImageMaskOffsetX = 1024L;
        public const long SfInputImageMaskOffsetY = 2048L;
        public const long SfIntermediateImageMask = 4096L;
        public const long SfIntermediateImageMaskOffsetX = 8192L;
        public const long SfIntermediateImageMaskOffsetY = 16384L;
        public const long SfOutputSelect = 32768L;
        public const long SfIntermediateImageMaskSelect = 65536L;
        public const long SfIntermediateImageComputationPolicy = 131072L;
        public const long SfCarePelsMinFraction = 262144L;
        public const long SfOutputImageMask = 524288L;

        /// <summary>
        /// Creates a fresh native instance with default settings chosen on the native side.
        /// Construction either fully succeeds, leaving a usable handle, or throws, in which case no
        /// managed object is returned to the caller.
        /// </summary>
        public IPOneImageGaussSampler()
        {
            InstanceData _ctorError;
            InstanceData _outResult;
            // The native constructor reports success or failure through its return value and hands
            // the new instance back separately through the out parameter.
            _ctorError = InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Construct_(out _outResult);
            // The status is checked before the out result is used, so a failed construction throws
            // here and no InteropHandle is ever built from an instance that was not created.
            _ctorError.ThrowIfError();
            // Wrapping the raw instance data in an InteropHandle gives every later member a single
            // object to test for null and convert back to the native pointer.
            _interopHandle = new InteropHandle(_outResult);
        }

        /// <summary>
        /// Adopts an existing native object without any native call. The handle is stored exactly
        /// as given, with no null check. A null argument therefore yields a wrapper whose members,
        /// Handle excepted, all throw ObjectDisposedException.
        /// </summary>
        internal IPOneImageGaussSampler(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Occurs when the operator's settings change.
        /// </summary>
        public override event System.EventHandler<ChangedEventArgs> Changed
        {
            // Subscribing requires a live handle. The work is delegated to EventManager rather
            // than done with a managed delegate field, so the subscription is tied to the native
            // object behind Handle.
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The second type argument names the nested ChangedEvent class. Its Subscribe
                // override is the code that registers a native callback, and the 0 passed here
                // must match the value the remove accessor passes, so that EventManager can pair
                // the two calls.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>
                    (Handle, 0, value);
            }
            // Removing a handler follows the same disposed check as adding one, so an unsubscribe
            // on a wrapper without a handle fails loudly rather than silently doing nothing.
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Unsubscribe needs only the arguments type, not the handler class, and uses the
                // same Handle and 0 as the add accessor. A handler added through one wrapper can
                // be removed through another that wraps the same native object only if
                // EventManager keys on that handle.
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }

        /// <summary>
        /// Represents the fraction of pels in the image that must be included
        /// in the warped and mask-modified input image mask to generate the
        /// output image mask.
        /// </summary>
        public double CarePelsMinFraction
        {
            // Every getter in this class follows the same sequence: a disposed check, then a
            // native call that writes the value into a local through an out parameter, then a
            // status check, and only then the return. The value is never cached, so two reads may
            // differ if the native object changed in between.
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The status and the value are kept in separate locals because the native entry
                // point returns the status and delivers the value through the out argument.
                InstanceData _getPropError;
                double _outResultValue;
                // ToHandle converts this wrapper into the IntPtr that every InteropSupport
                // instance entry point takes as its first argument.
                _getPropError = InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_CarePelsMinFraction(this.ToHandle(), out _outResultValue);
                // ThrowIfError runs before the return, so a caller never receives the out value of
                // a failed native call.
                _getPropError.ThrowIfError();
                return _outResultValue;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The value is passed to native code without any managed range check, even though
                // the property is described as a fraction. Any rejection by the native side
                // arrives as the returned status and surfaces as an exception from ThrowIfError.
                InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_CarePelsMinFraction(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Represents whether the Gauss sample operator is enabled.
        /// </summary>
        public bool Enabled
        {
            // The native getter is declared with UnmanagedType.I1 on its out bool. The value
            // therefore crosses as a single byte matching a C++ bool, not the four-byte Win32 BOOL
            // that default bool marshalling would assume.
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _getPropError;
                bool _outResultValue;
                // As in the other getters, the out local is written only by native code, and its
                // value is returned only after the status has been checked.
                _getPropError = InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_Enabled(this.ToHandle(), out _outResultValue);
                _getPropError.ThrowIfError();
                return _outResultValue;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The setter declaration also marshals the bool as one byte, so false and true
                // cross as 0 and 1 in a single byte, consistent with the getter.
                InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_Enabled(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Represents the input image mask.
        /// </summary>
        public MivaNix.Image8Grey InputImageMask
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _getPropError;
                InstanceData _outResultValue;
                // Object-valued properties receive the result as InstanceData rather than a
                // primitive, because the native getter returns a pointer to an image object.
                _getPropError = InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_InputImageMask(this.ToHandle(), out _outResultValue);
                _getPropError.ThrowIfError();
                // GetObject turns the returned instance data into a managed Image8Grey wrapper.
                // This class does not show whether that wrapper shares the native image or refers
                // to a separate copy.
                return _outResultValue.GetObject<MivaNix.Image8Grey>();
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The mask is passed to native code as the IntPtr obtained from its own handle, so
                // the native operator receives a reference to the caller's native image rather
                // than managed pixel data.
                InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_InputImageMask(this.ToHandle(), value.ToHandle()).ThrowIfError();
            }
        }

        /// <summary>
        /// Represents the X offset of the input image mask relative to the top left corner of the input image.
        /// </summary>
        public int InputImageMaskOffsetX
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _getPropError;
                int _outResultValue;
                // Offsets are plain ints that cross unchanged in both directions, with no managed
                // clamping. Negative values and values beyond the image size reach native code as
                // given.
                _getPropError = InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_InputImageMaskOffsetX(this.ToHandle(), out _outResultValue);
                _getPropError.ThrowIfError();
                return _outResultValue;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The X and Y offsets are separate native calls, so setting both costs two round
                // trips and can raise two change notifications unless notifications are suspended
                // around them.
                InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_InputImageMaskOffsetX(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Represents the Y offset of the input image mask relative to the top left corner of the input image.
        /// </summary>
        public int InputImageMaskOffsetY
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _getPropError;
                int _outResultValue;
                _getPropError = InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_InputImageMaskOffsetY(this.ToHandle(), out _outResultValue);
                _getPropError.ThrowIfError();
                return _outResultValue;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_InputImageMaskOffsetY(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Represents the computation policy used for computing intermediate images.
        /// </summary>
        public MivaNix.ImageProcessing.IPComputationPolicyConstants IntermediateImageComputationPolicy
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _getPropError;
                MivaNix.ImageProcessing.IPComputationPolicyConstants _outResultValue;
                // The enum crosses the boundary as its underlying integer value, so the managed
                // enum members must keep the same numeric values as the native enumeration for
                // reads to decode correctly.
                _getPropError = InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_IntermediateImageComputationPolicy(this.ToHandle(), out _outResultValue);
                _getPropError.ThrowIfError();
                return _outResultValue;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Any integer value of the enum type, including one that matches no named member,
                // is passed through unchanged. Its acceptance depends on the native status check.
                InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_IntermediateImageComputationPolicy(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Represents the intermediate image mask. The valid option is input tracking. The intermediate image mask is the result of applying to the input image mask the mask modifications inherent in the Gaussian filter and X and Y sampling steps. The dimensions of the intermediate image mask are the same as those of the result of filtering without any sampling.
        /// </summary>
        public MivaNix.Image8Grey IntermediateImageMask
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _getPropError;
                InstanceData _outResultValue;
                // Like InputImageMask, this getter receives instance data for a native Image8Grey
                // and converts it only after the status has been verified.
                _getPropError = InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_IntermediateImageMask(this.ToHandle(), out _outResultValue);
                _getPropError.ThrowIfError();
                return _outResultValue.GetObject<MivaNix.Image8Grey>();
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The intermediate mask is handed over by native pointer, the same way as the
                // input mask. Native code therefore sees the caller's image object, not a snapshot
                // taken at this point.
                InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_IntermediateImageMask(this.ToHandle(), value.ToHandle()).ThrowIfError();
            }
        }

        /// <summary>
        /// Represents the X offset of the intermediate image mask relative to the top left corner of the result of filtering (not sampling).
        /// </summary>
        public int IntermediateImageMaskOffsetX
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _getPropError;
                int _outResultValue;
                // These offsets are measured against the filtered result rather than the input
                // image, so they are independent of InputImageMaskOffsetX and
                // InputImageMaskOffsetY. Changing one pair does not adjust the other in this
                // wrapper.
                _getPropError = InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_IntermediateImageMaskOffsetX(this.ToHandle(), out _outResultValue);
                _getPropError.ThrowIfError();
                return _outResultValue;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The value is forwarded verbatim. Any consistency with the intermediate mask
                // dimensions is left to native code.
                InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_IntermediateImageMaskOffsetX(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Represents the Y offset of the intermediate image mask relative to the top left corner of the result of filtering (not sampling).
        /// </summary>
        public int IntermediateImageMaskOffsetY
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _getPropError;
                int _outResultValue;
                _getPropError = InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_IntermediateImageMaskOffsetY(this.ToHandle(), out _outResultValue);
                _getPropError.ThrowIfError();
                return _outResultValue;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_IntermediateImageMaskOffsetY(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Represents the policy for computing the intermediate image mask.
        /// </summary>
        public MivaNix.ImageProcessing.IPIntermediateImageMaskSelectConstants IntermediateImageMaskSelect
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _getPropError;
                MivaNix.ImageProcessing.IPIntermediateImageMaskSelectConstants _outResultValue;
                // This enum is marshalled by value as its underlying integer, exactly as
                // IntermediateImageComputationPolicy is.
                _getPropError = InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_IntermediateImageMaskSelect(this.ToHandle(), out _outResultValue);
                _getPropError.ThrowIfError();
                return _outResultValue;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The selection is forwarded unchanged. This wrapper does not relate it to
                // IntermediateImageComputationPolicy or to IntermediateImageMask; any interaction
                // between them happens natively.
                InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_IntermediateImageMaskSelect(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Represents the magnitude shift, which is number of bits by which the result of convolution is right-shifted after being normalized to account for the at-most one time convolution kernel dynamic range increase.
        /// </summary>
        public int MagnitudeShift
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _getPropError;
                int _outResultValue;
                // The shift is applied natively. As a worked example of a right shift by n bits, a
                // shift of 2 divides a convolution result of 200 by 4, giving 50, and a shift of 0
                // leaves the normalized result unchanged.
                _getPropError = InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_MagnitudeShift(this.ToHandle(), out _outResultValue);
                _getPropError.ThrowIfError();
                return _outResultValue;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // No managed check limits the shift to a non-negative value or to the width of a
                // pixel. Out-of-range values are accepted or rejected only by the native status.
                InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_MagnitudeShift(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Represents the name of the operator.
        /// </summary>
        public string OperatorName
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _getPropError;
                IntPtr _outResultValue;
                // The native getter returns a const char pointer through an out IntPtr rather than
                // a managed string, so the text must be converted before it can be returned.
                _getPropError = InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_OperatorName(this.ToHandle(), out _outResultValue);
                _getPropError.ThrowIfError();
                // Conversion.GetString builds the managed string from the native pointer after the
                // status check, so a failed call never reaches the conversion.
                return Conversion.GetString(_outResultValue);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The setter declaration marshals the string as UnmanagedType.LPUTF8Str, so .NET
                // passes a null-terminated UTF-8 copy that is valid only for the duration of the
                // native call.
                InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_OperatorName(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Represents the output image mask.
        /// </summary>
        public MivaNix.Image8Grey OutputImageMask
        {
            // This property has only a getter, so the output mask can be read but not assigned
            // through this wrapper. Like the other masks, it is returned as a managed Image8Grey
            // built from native instance data.
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _getPropError;
                InstanceData _outResultValue;
                _getPropError = InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_OutputImageMask(this.ToHandle(), out _outResultValue);
                _getPropError.ThrowIfError();
                return _outResultValue.GetObject<MivaNix.Image8Grey>();
            }
        }

        /// <summary>
        /// Represents the output result option used in choosing the output image mask.
        /// </summary>
        public MivaNix.ImageProcessing.IPOneImageOutputSelectConstants OutputSelect
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _getPropError;
                MivaNix.ImageProcessing.IPOneImageOutputSelectConstants _outResultValue;
                // The output selection enum is read by value through an out parameter and decoded
                // through its underlying integer.
                _getPropError = InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_OutputSelect(this.ToHandle(), out _outResultValue);
                _getPropError.ThrowIfError();
                return _outResultValue;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The new selection is forwarded by value. Whether it changes what OutputImageMask
                // returns is decided natively.
                InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_OutputSelect(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Represents the output image constant X-direction sample ratio.
        /// </summary>
        public int SampleX
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _getPropError;
                int _outResultValue;
                // Sample ratios are plain ints in both directions. This wrapper applies no lower
                // bound, so zero or negative ratios reach native code and are accepted or rejected
                // there.
                _getPropError = InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_SampleX(this.ToHandle(), out _outResultValue);
                _getPropError.ThrowIfError();
                return _outResultValue;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // SampleX and SampleY are set independently, so a caller that needs both changed
                // should set both, because neither setter touches the other axis.
                InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_SampleX(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Represents the output image constant Y-direction sample ratio.
        /// </summary>
        public int SampleY
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _getPropError;
                int _outResultValue;
                _getPropError = InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_SampleY(this.ToHandle(), out _outResultValue);
                _getPropError.ThrowIfError();
                return _outResultValue;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_SampleY(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Represents the output image X-direction standard deviation, which is the measure of the spread of the Gaussian filter bell curve.
        /// </summary>
        public double SigmaX
        {
            // SigmaX has a getter only; this class offers no way to assign the X standard
            // deviation directly, and its value is always read back from native code.
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _getPropError;
                double _outResultValue;
                _getPropError = InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_SigmaX(this.ToHandle(), out _outResultValue);
                _getPropError.ThrowIfError();
                return _outResultValue;
            }
        }

        /// <summary>
        /// Represents the output image Y-direction standard deviation, which is the measure of the spread of the Gaussian filter bell curve.
        /// </summary>
        public double SigmaY
        {
            // SigmaY mirrors SigmaX: it is read-only here and fetched natively on every access.
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _getPropError;
                double _outResultValue;
                _getPropError = InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_SigmaY(this.ToHandle(), out _outResultValue);
                _getPropError.ThrowIfError();
                return _outResultValue;
            }
        }

        /// <summary>
        /// Represents the amount of smooth filtering performed in the X direction when filling in non-care (0) pels in the input mask with the Gaussian filter.
        /// </summary>
        public int SmoothnessX
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _getPropError;
                int _outResultValue;
                // Smoothness values are ints read fresh from native code on each access, with no
                // managed default or cache.
                _getPropError = InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_SmoothnessX(this.ToHandle(), out _outResultValue);
                _getPropError.ThrowIfError();
                return _outResultValue;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The value is forwarded unchecked, and its acceptance is decided by the native
                // status.
                InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_SmoothnessX(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Represents the amount of smooth filtering performed in the Y direction when filling in non-care (0) pels in the input mask with the Gaussian filter.
        /// </summary>
        public int SmoothnessY
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _getPropError;
                int _outResultValue;
                // The Y counterpart follows the same pattern as SmoothnessX, with its own native
                // entry point.
                _getPropError = InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_SmoothnessY(this.ToHandle(), out _outResultValue);
                _getPropError.ThrowIfError();
                return _outResultValue;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Setting SmoothnessY does not affect SmoothnessX; each axis has a separate native
                // setter.
                InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_SmoothnessY(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <unmanaged>int Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::get_ChangedEventSuspended() const</unmanaged>
        public override int ChangedEventSuspended
        {
            // The suspension state is returned as an int rather than a bool. This wrapper passes
            // it through without interpreting it, and it has no setter; it is changed only through
            // SuspendChangedEvent and ResumeAndRaiseChangedEvent.
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _getPropError;
                int _outResultValue;
                // As with the other getters, the int is delivered through an out parameter and
                // returned only after a successful status.
                _getPropError = InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_ChangedEventSuspended(this.ToHandle(), out _outResultValue);
                _getPropError.ThrowIfError();
                return _outResultValue;
            }
        }

        /// <summary>Applies the operator to the input image.</summary>
        /// <unmanaged>Cognex::Vision::Image* Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::Execute(const Cognex::Vision::Image&amp; inputImage, Cognex::Vision::RegionModeConstants regionMode, const Cognex::Vision::Region* region)</unmanaged>
        /// <param name="inputImage">
        /// Image to be processed.
        /// </param>
        /// <param name="regionMode">
        /// Mode that specifies how <paramref name="region"/> is to be used.
        /// </param>
        /// <param name="region">
        /// Region for which this operator computes.
        /// </param>
        /// <returns>
        /// The processed image.
        /// </returns>
        public MivaNix.IImage Execute(MivaNix.IImage inputImage, MivaNix.RegionModeConstants regionMode, MivaNix.IRegion region)
        {
            // Execution requires a live operator handle; the input image and region are converted
            // to native pointers only after this check.
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _getPropError;
            InstanceData _outResultValue;
            // The input image and region are passed as IntPtrs from their own handles, and the
            // region mode as its enum value. The operator's current native settings are used at
            // the moment of this call, so properties must be set beforehand.
            _getPropError = InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(this.ToHandle(), inputImage.ToHandle(), regionMode, region.ToHandle(), out _outResultValue);
            // The status check comes before GetObject, so a failed execution throws instead of
            // returning a wrapper around an image that was never produced.
            _getPropError.ThrowIfError();
            // The result is returned through the IImage interface, so callers do not depend on the
            // concrete image type that native code creates.
            return _outResultValue.GetObject<MivaNix.IImage>();
        }

        /// <unmanaged>void Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::ResumeAndRaiseChangedEvent()</unmanaged>
        public override void ResumeAndRaiseChangedEvent()
        {
            // This method only forwards to native code; any counting of suspensions, and the
            // raising of the Changed event on resume, happen natively and reach managed handlers
            // through the callback registered by ChangedEvent.
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_ResumeAndRaiseChangedEvent_(this.ToHandle()).ThrowIfError();
        }

        /// <unmanaged>void Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::SuspendChangedEvent()</unmanaged>
        public override void SuspendChangedEvent()
        {
            // The suspend request is forwarded to native code. A native failure surfaces as an
            // exception from the chained ThrowIfError, exactly as in the setters.
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_SuspendChangedEvent_(this.ToHandle()).ThrowIfError();
        }

        /// <unmanaged>Cognex::Vision::Meta::TypeMeta&amp; Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::GetTypeMeta() const</unmanaged>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            // Type metadata is obtained natively for each call rather than being stored in a
            // static field on the managed side.
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _getPropError;
            InstanceData _outResultValue;
            // The native entry point returns a reference to type metadata as instance data, and
            // GetObject converts it into a managed TypeMeta only after the status check succeeds.
            _getPropError = InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_GetTypeMeta_const_(this.ToHandle(), out _outResultValue);
            _getPropError.ThrowIfError();
            return _outResultValue.GetObject<MivaNix.Meta.TypeMeta>();
        }

        /// <unmanaged>const char* Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::ToString() const</unmanaged>
        public override string ToString()
        {
            // Unlike the default object.ToString, this override throws ObjectDisposedException
            // when the handle is null, so even diagnostic logging requires a live wrapper.
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _getPropError;
            IntPtr _outResultValue;
            _getPropError = InteropSupport.MivaNix_ImageProcessing_IPOneImageGaussSampler_ToString_(this.ToHandle(), out _outResultValue);
            _getPropError.ThrowIfError();
            // The description comes from a native const char pointer and is converted with
            // Conversion.GetString, the same way as OperatorName.
            return Conversion.GetString(_outResultValue);
        }

        #region IInteropHandleOwner members

        /// <summary>
        /// The native object handle.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            // Handle is the only member that does not throw when the field is null; it returns the
            // field as it is. GetHashCode depends on this so that it can perform its own null
            // check.
            get
            {
                return _interopHandle;
            }
        }

        #endregion

        #region Object Members

        /// <summary>
        /// Returns a hashcode that is formed from the hashcode of the inner handle.
        /// </summary>
        /// <returns>
        /// The hashcode of the inner handle.
        /// </returns>
        public override int GetHashCode()
        {
            // Hashing uses Handle rather than the field directly, so a wrapper with no handle
            // throws ObjectDisposedException instead of producing a hash code.
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // The hash depends only on the native address. Two wrappers around the same native
            // object therefore hash alike, which keeps GetHashCode consistent with Equals.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Determines if the given object is equal to this object. 
        /// They are equal if they wrap the same native object.
        /// </summary> 
        /// <param name="obj">
        /// Object to compare to this object.
        /// </param>
        /// <returns>
        /// True if the given obj is considered equal to this object, else false.
        /// </returns>
        public override bool Equals(object obj)
        {
            // The type pattern rejects null and every object that is not an
            // IPOneImageGaussSampler, returning false without touching either handle.
            if (!(obj is IPOneImageGaussSampler other))
            {
                return false;
            }
            // Equality is decided by comparing the GetHashCode results and addresses of both
            // objects. The other object's own GetHashCode override is used, so it must not be a
            // wrapper without a handle.
            return ((other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address)));
        }

        /// <summary>
        /// Determines if two object are equal to one another.
        /// </summary>
        /// <param name="a">
        /// First object to compare.
        /// </param>
        /// <param name="b">
        /// Second object to compare
        /// </param>
        /// <returns>
        /// True if the objects are equal, else false.
        /// </returns>
        public static bool operator ==(IPOneImageGaussSampler a, IPOneImageGaussSampler b)
        {
            // Both operands are cast to object so that the null tests use reference comparison
            // instead of calling this operator again recursively.
            if (((object)a) == null)
            {
                // When a is null, the result is true only if b is also null.
                return (((object)b) == null);
            }
            // When a is not null, Equals handles a null b by returning false through its type
            // test, so no separate null check on b is needed here.
            return a.Equals(b);
        }

        /// <summary>
        /// Determines if two object are not equal to one another.
        /// </summary>
        /// <param name="a">
        /// First object to compare.
        /// </param>
        /// <param name="b">
        /// Second object to compare
        /// </param>
        /// <returns>
        /// True if the objects are not equal, else false.
        /// </returns>
        public static bool operator !=(IPOneImageGaussSampler a, IPOneImageGaussSampler b)
        {
            // Defining inequality as the negation of equality keeps the two operators consistent
            // for every combination of null and non-null operands.
            return !(a == b);
        }

        #endregion

        /// <summary>
        /// Private holder for the native declarations. Every entry point returns an InstanceData
        /// status, delivers any result through an out parameter, and takes the instance pointer
        /// first when it acts on an existing object.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// DllImport resolves this file name through the platform's library search when the
            /// first entry point is called, not when the class loads. A missing library therefore
            /// surfaces as DllNotFoundException on first use.
            /// </summary>
            private const string NativeLibrary = "MivaNix.ImageProcessing.ffi.dll";

            /// <unmanaged>Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::IPOneImageGaussSampler()</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Construct_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Construct_(out InstanceData _OutResult_);

            /// <unmanaged>double Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::get_CarePelsMinFraction() const</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_CarePelsMinFraction")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_CarePelsMinFraction(IntPtr instance, out double _OutResult_);

            /// <unmanaged>bool Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::get_Enabled() const</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_Enabled")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            /// <unmanaged>Cognex::Vision::ImageProcessing::Image8Grey* Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::get_InputImageMask() const</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_InputImageMask")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_InputImageMask(IntPtr instance, out InstanceData _OutResult_);

            /// <unmanaged>int Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::get_InputImageMaskOffsetX() const</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_InputImageMaskOffsetX")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_InputImageMaskOffsetX(IntPtr instance, out int _OutResult_);

            /// <unmanaged>int Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::get_InputImageMaskOffsetY() const</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_InputImageMaskOffsetY")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_InputImageMaskOffsetY(IntPtr instance, out int _OutResult_);

            /// <unmanaged>Cognex::Vision::ImageProcessing::IPComputationPolicyConstants Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::get_IntermediateImageComputationPolicy() const</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_IntermediateImageComputationPolicy")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_IntermediateImageComputationPolicy(IntPtr instance, out MivaNix.ImageProcessing.IPComputationPolicyConstants _OutResult_);

            /// <unmanaged>Cognex::Vision::ImageProcessing::Image8Grey* Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::get_IntermediateImageMask() const</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_IntermediateImageMask")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_IntermediateImageMask(IntPtr instance, out InstanceData _OutResult_);

            /// <unmanaged>int Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::get_IntermediateImageMaskOffsetX() const</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_IntermediateImageMaskOffsetX")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_IntermediateImageMaskOffsetX(IntPtr instance, out int _OutResult_);

            /// <unmanaged>int Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::get_IntermediateImageMaskOffsetY() const</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_IntermediateImageMaskOffsetY")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_IntermediateImageMaskOffsetY(IntPtr instance, out int _OutResult_);

            /// <unmanaged>Cognex::Vision::ImageProcessing::IPIntermediateImageMaskSelectConstants Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::get_IntermediateImageMaskSelect() const</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_IntermediateImageMaskSelect")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_IntermediateImageMaskSelect(IntPtr instance, out MivaNix.ImageProcessing.IPIntermediateImageMaskSelectConstants _OutResult_);

            /// <unmanaged>int Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::get_MagnitudeShift() const</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_MagnitudeShift")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_MagnitudeShift(IntPtr instance, out int _OutResult_);

            /// <unmanaged>const char* Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::get_OperatorName() const</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_OperatorName")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_OperatorName(IntPtr instance, out IntPtr _OutResult_);

            /// <unmanaged>Cognex::Vision::ImageProcessing::Image8Grey* Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::get_OutputImageMask() const</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_OutputImageMask")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_OutputImageMask(IntPtr instance, out InstanceData _OutResult_);

            /// <unmanaged>Cognex::Vision::ImageProcessing::IPOneImageOutputSelectConstants Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::get_OutputSelect() const</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_OutputSelect")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_OutputSelect(IntPtr instance, out MivaNix.ImageProcessing.IPOneImageOutputSelectConstants _OutResult_);

            /// <unmanaged>int Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::get_SampleX() const</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_SampleX")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_SampleX(IntPtr instance, out int _OutResult_);

            /// <unmanaged>int Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::get_SampleY() const</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_SampleY")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_SampleY(IntPtr instance, out int _OutResult_);

            /// <unmanaged>double Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::get_SigmaX() const</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_SigmaX")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_SigmaX(IntPtr instance, out double _OutResult_);

            /// <unmanaged>double Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::get_SigmaY() const</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_SigmaY")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_SigmaY(IntPtr instance, out double _OutResult_);

            /// <unmanaged>int Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::get_SmoothnessX() const</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_SmoothnessX")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_SmoothnessX(IntPtr instance, out int _OutResult_);

            /// <unmanaged>int Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::get_SmoothnessY() const</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_SmoothnessY")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_SmoothnessY(IntPtr instance, out int _OutResult_);

            /// <unmanaged>int Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::get_ChangedEventSuspended() const</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);

            /// <unmanaged>void Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::set_CarePelsMinFraction(double newVal)</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_CarePelsMinFraction")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_CarePelsMinFraction(IntPtr instance, double newVal);

            /// <unmanaged>void Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::set_Enabled(bool newVal)</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_Enabled")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newVal);

            /// <unmanaged>void Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::set_InputImageMask(Cognex::Vision::ImageProcessing::Image8Grey* newVal)</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_InputImageMask")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_InputImageMask(IntPtr instance, IntPtr newVal);

            /// <unmanaged>void Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::set_InputImageMaskOffsetX(int newVal)</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_InputImageMaskOffsetX")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_InputImageMaskOffsetX(IntPtr instance, int newVal);

            /// <unmanaged>void Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::set_InputImageMaskOffsetY(int newVal)</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_InputImageMaskOffsetY")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_InputImageMaskOffsetY(IntPtr instance, int newVal);

            /// <unmanaged>void Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::set_IntermediateImageComputationPolicy(Cognex::Vision::ImageProcessing::IPComputationPolicyConstants newVal)</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_IntermediateImageComputationPolicy")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_IntermediateImageComputationPolicy(IntPtr instance, MivaNix.ImageProcessing.IPComputationPolicyConstants newVal);

            /// <unmanaged>void Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::set_IntermediateImageMask(Cognex::Vision::ImageProcessing::Image8Grey* newVal)</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_IntermediateImageMask")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_IntermediateImageMask(IntPtr instance, IntPtr newVal);

            /// <unmanaged>void Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::set_IntermediateImageMaskOffsetX(int newVal)</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_IntermediateImageMaskOffsetX")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_IntermediateImageMaskOffsetX(IntPtr instance, int newVal);

            /// <unmanaged>void Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::set_IntermediateImageMaskOffsetY(int newVal)</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_IntermediateImageMaskOffsetY")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_IntermediateImageMaskOffsetY(IntPtr instance, int newVal);

            /// <unmanaged>void Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::set_IntermediateImageMaskSelect(Cognex::Vision::ImageProcessing::IPIntermediateImageMaskSelectConstants newVal)</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_IntermediateImageMaskSelect")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_IntermediateImageMaskSelect(IntPtr instance, MivaNix.ImageProcessing.IPIntermediateImageMaskSelectConstants newVal);

            /// <unmanaged>void Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::set_MagnitudeShift(int newVal)</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_MagnitudeShift")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_MagnitudeShift(IntPtr instance, int newVal);

            /// <unmanaged>void Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::set_OperatorName(const char* newVal)</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_OperatorName")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_OperatorName(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string newVal);

            /// <unmanaged>void Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::set_OutputSelect(Cognex::Vision::ImageProcessing::IPOneImageOutputSelectConstants newVal)</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_OutputSelect")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_OutputSelect(IntPtr instance, MivaNix.ImageProcessing.IPOneImageOutputSelectConstants newVal);

            /// <unmanaged>void Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::set_SampleX(int newVal)</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_SampleX")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_SampleX(IntPtr instance, int newVal);

            /// <unmanaged>void Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::set_SampleY(int newVal)</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_SampleY")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_SampleY(IntPtr instance, int newVal);

            /// <unmanaged>void Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::set_SmoothnessX(int newVal)</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_SmoothnessX")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_SmoothnessX(IntPtr instance, int newVal);

            /// <unmanaged>void Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::set_SmoothnessY(int newVal)</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_SmoothnessY")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Set_SmoothnessY(IntPtr instance, int newVal);

            /// <unmanaged>Cognex::Vision::Image* Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::Execute(const Cognex::Vision::Image&amp; inputImage, Cognex::Vision::RegionModeConstants regionMode, const Cognex::Vision::Region* region)</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(IntPtr instance, IntPtr inputImage, MivaNix.RegionModeConstants regionMode, IntPtr region, out InstanceData _OutResult_);

            /// <unmanaged>void Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::ResumeAndRaiseChangedEvent()</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_ResumeAndRaiseChangedEvent_(IntPtr instance);

            /// <unmanaged>void Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::SuspendChangedEvent()</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_SuspendChangedEvent_(IntPtr instance);

            /// <unmanaged>Cognex::Vision::Meta::TypeMeta&amp; Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::GetTypeMeta() const</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

            /// <unmanaged>const char* Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::ToString() const</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_ToString_")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_ToString_(IntPtr instance, out IntPtr _OutResult_);

            /// <unmanaged>long Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::SfEnabled</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfEnabled")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfEnabled(out long _OutResult_);

            /// <unmanaged>long Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::SfOperatorName</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfOperatorName")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfOperatorName(out long _OutResult_);

            /// <unmanaged>long Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::SfSampleX</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfSampleX")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfSampleX(out long _OutResult_);

            /// <unmanaged>long Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::SfSampleY</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfSampleY")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfSampleY(out long _OutResult_);

            /// <unmanaged>long Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::SfSmoothnessX</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfSmoothnessX")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfSmoothnessX(out long _OutResult_);

            /// <unmanaged>long Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::SfSmoothnessY</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfSmoothnessY")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfSmoothnessY(out long _OutResult_);

            /// <unmanaged>long Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::SfMagnitudeShift</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfMagnitudeShift")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfMagnitudeShift(out long _OutResult_);

            /// <unmanaged>long Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::SfSigmaX</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfSigmaX")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfSigmaX(out long _OutResult_);

            /// <unmanaged>long Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::SfSigmaY</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfSigmaY")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfSigmaY(out long _OutResult_);

            /// <unmanaged>long Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::SfInputImageMask</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfInputImageMask")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfInputImageMask(out long _OutResult_);

            /// <unmanaged>long Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::SfInputImageMaskOffsetX</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfInputImageMaskOffsetX")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfInputImageMaskOffsetX(out long _OutResult_);

            /// <unmanaged>long Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::SfInputImageMaskOffsetY</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfInputImageMaskOffsetY")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfInputImageMaskOffsetY(out long _OutResult_);

            /// <unmanaged>long Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::SfIntermediateImageMask</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfIntermediateImageMask")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfIntermediateImageMask(out long _OutResult_);

            /// <unmanaged>long Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::SfIntermediateImageMaskOffsetX</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfIntermediateImageMaskOffsetX")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfIntermediateImageMaskOffsetX(out long _OutResult_);

            /// <unmanaged>long Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::SfIntermediateImageMaskOffsetY</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfIntermediateImageMaskOffsetY")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfIntermediateImageMaskOffsetY(out long _OutResult_);

            /// <unmanaged>long Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::SfOutputSelect</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfOutputSelect")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfOutputSelect(out long _OutResult_);

            /// <unmanaged>long Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::SfIntermediateImageMaskSelect</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfIntermediateImageMaskSelect")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfIntermediateImageMaskSelect(out long _OutResult_);

            /// <unmanaged>long Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::SfIntermediateImageComputationPolicy</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfIntermediateImageComputationPolicy")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfIntermediateImageComputationPolicy(out long _OutResult_);

            /// <unmanaged>long Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::SfCarePelsMinFraction</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfCarePelsMinFraction")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfCarePelsMinFraction(out long _OutResult_);

            /// <unmanaged>long Cognex::Vision::ImageProcessing::IPOneImageGaussSampler::SfOutputImageMask</unmanaged>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfOutputImageMask")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_Member_Get_SfOutputImageMask(out long _OutResult_);

            /// <summary>
            /// Registers a native callback for the Changed event under a subscriber id, along with
            /// a function pointer the native side receives for releasing a GC handle.
            /// </summary>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, IPOneImageGaussSamplerChangedEventCallback callback, IntPtr releaseGCHandle);

            /// <summary>
            /// Unregistration identifies the subscription by instance and subscriber id alone, so
            /// the id must be the same value used when subscribing.
            /// </summary>
            [DllImport(NativeLibrary, EntryPoint="MivaNix_ImageProcessing_IPOneImageGaussSampler_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGaussSampler_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);

            /// <summary>
            /// Both the sender and the event argument arrive as InstanceData and are converted to
            /// managed objects inside the callback.
            /// </summary>
            public delegate void IPOneImageGaussSamplerChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);

            /// <summary>
            /// Event handler class named as a type argument by the Changed add accessor. Its two
            /// overrides are the only places in this file that call the native subscribe and
            /// unsubscribe entry points.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Keeping the delegate in an instance field holds a managed reference to it for as
                /// long as this handler object lives. A function pointer marshalled from a delegate
                /// stays valid only while the delegate has not been collected.
                /// </summary>
                IPOneImageGaussSamplerChangedEventCallback callback;

                /// <summary>
                /// The callback is created once per handler instance, so the same delegate is
                /// passed on every Subscribe call made through this object.
                /// </summary>
                public ChangedEvent()
                {
                    // The lambda runs when native code invokes the callback. It converts both
                    // arguments and forwards them to the base class's Raise.
                    callback = new IPOneImageGaussSamplerChangedEventCallback((sender, arg0) =>
                    {
                        // The sender is converted as a plain object rather than as this wrapper
                        // type, so handlers receive whatever managed object GetObject produces for
                        // the native sender.
                        Raise(sender.GetObject<object>(), arg0.GetObject<ChangedEventArgs>());
                    });
                }

                /// <summary>
                /// The event source pointer, subscriber id and release function pointer come from
                /// the caller; this override contributes only the stored callback.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    // A failed native registration throws through ThrowIfError, so a subscription
                    // that native code did not accept is never left looking successful.
                    MivaNix_ImageProcessing_IPOneImageGaussSampler_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// The parameter is named eventOwner here but holds the same kind of native
                /// instance pointer that Subscribe receives as eventSource.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    // A failed native unregistration throws in the same way as a failed
                    // registration.
                    MivaNix_ImageProcessing_IPOneImageGaussSampler_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }

    }
}
