/*
 * Wraps a CogCalibCheckerboard and presents its calibration and warp settings as image-correction
 * settings: the training image, the uncorrected-root transform, the corrected origin and rotation,
 * and the warp scaling, rotation, error limit and destination rectangle. Almost every property
 * reads or writes the checkerboard or its OwnedWarpParams, so the checkerboard holds nearly all
 * state. This class keeps only the training image, the raw-corrected transform and its own
 * lifetime flags. A caller sets TrainingImage and UncorrectedRootFromRawCorrectedTransform, calls
 * Train, then calls Execute per image. The checkerboard's Changed events are translated into this
 * class's Sf bits and re-raised through OnChanged.
 */
namespace Cognex.VisionPro.CalibFix
{
    #region Using directives
    using System;
    using global::System.Diagnostics.CodeAnalysis;
    using global::System.Runtime.InteropServices;
    using global::System.Security.Permissions;
    using global::System.ComponentModel;
    using global::System.Drawing.Design;
    using Cognex.VisionPro;
    using System.Runtime.Serialization;
#pragma warning disable 0618
    #endregion

    [SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible")]
    [Serializable]
    public class CogCalibImageCorrector : Implementation.CogSerializableChangedEventBase, IDisposable, IDeserializationCallback
    {
        #region Private member variables

        /// <summary>
        /// Set by OnFinalize. Once true, every property and every API method except Execute throws
        /// ObjectDisposedException. It is NonSerialized, so a deserialized instance starts out not
        /// disposed.
        /// </summary>
        [NonSerialized]
        private bool mIsDisposed = false;
        /// <summary>
        /// Guards OnDeserialization. The transform repair and the event subscription run at most
        /// once per instance, even if the callback is invoked again.
        /// </summary>
        [NonSerialized]
        private bool mIsDeserialized = false;

        /// <summary>
        /// All property reads and writes go through this object. The constructor creates it, the
        /// copy constructor clones it, and OnFinalize clears it. Each Changed subscription made on
        /// it is removed in OnDispose.
        /// </summary>
        private CogCalibCheckerboard mCheckerboard;
        /// <summary>
        /// Holds the caller's image exactly as assigned. The checkerboard receives a separate
        /// pixel-sharing copy (see the TrainingImage setter), so the getter returns the caller's
        /// own object.
        /// </summary>
        private ICogImage mTrainingImage;
        /// <summary>
        /// Mirrored into the checkerboard through SetExternal whenever the property changes. Train
        /// refuses to run while this is null.
        /// </summary>
        private ICogTransform2D mUncorrectedRootFromRawCorrectedTransform;

        #endregion Private member variables

        #region State Flags

        /// <summary>
        /// Base bit for the flags below. Each public flag occupies its own bit so several can be
        /// ORed into one long, e.g. SfTrained = 1 &lt;&lt; 10 = 1024.
        /// </summary>
        const long Sf0 = 1;

        public const long SfCorrectedImageMask = Sf0;
        public const long SfCorrectedOriginSpace = Sf0 << 1;
        public const long SfCorrectedOriginX = Sf0 << 2;
        public const long SfCorrectedOriginY = Sf0 << 3;
        public const long SfCorrectedXAxisRotation = Sf0 << 4;
        public const long SfCorrectedXAxisRotationSpace = Sf0 << 5;
        public const long SfGetComputedUncorrectedRootFromCorrectedTransform = Sf0 << 6;
        public const long SfGetCorrectedRootFromCorrectedTransform = Sf0 << 7;
        public const long SfSwapCorrectedHandedness = Sf0 << 8;
        public const long SfTrainingImage = Sf0 << 9;
        public const long SfTrained = Sf0 << 10;
        public const long SfUncorrectedRootFromRawCorrectedTransform = Sf0 << 11;
        public const long SfCorrectedTrainingImage = Sf0 << 12;
        public const long SfCorrectedTrainingImageMask = Sf0 << 13;
        public const long SfDestinationRectangle = Sf0 << 14;
        public const long SfMaxErrorInPixels = Sf0 << 15;
        public const long SfCorrectedPixelRotation = Sf0 << 16;
        public const long SfCorrectedPixelScaling = Sf0 << 17;
        /// <summary>
        /// First unused bit, 1 &lt;&lt; 18 = 262144. It is protected so a derived class can number
        /// its own flags from here without colliding with these.
        /// </summary>
        protected const long SfNextSf = Sf0 << 18;

        #endregion State Flags

        #region Constructors

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        /// <param name="Info">Holds state information for deserialization.</param>
        /// <param name="Ctxt">Contains information about the context of the deserialization.</param>
        protected CogCalibImageCorrector(SerializationInfo Info, StreamingContext Ctxt)
            : base(Info, Ctxt)
        {
            //mIsDisposed will not be serialized - must always be false after deserialization.
            mIsDisposed = false;
            mIsDeserialized = false;
            // OnDeserialization tests each of these references for null before using it.
            mCheckerboard = null;
            mTrainingImage = null;
            mUncorrectedRootFromRawCorrectedTransform = null;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="Other">The object to copy from.</param>
        public CogCalibImageCorrector(CogCalibImageCorrector Other)
        {
            mIsDisposed = false;
            mIsDeserialized = false;
            mCheckerboard = null;
            mTrainingImage = null;
            mUncorrectedRootFromRawCorrectedTransform = null;
            // The fields are already reset before the argument check, so the object never holds
            // leftover values when the exception propagates.
            if (Other == null)
            {
                throw new ArgumentNullException("Other");
            }
            // Intentionally, Set change state before copying members.
            HasChanged = Other.HasChanged;
            // Copy image.
            ICogImage other_training_image = Other.mTrainingImage;
            if (other_training_image != null)
            {
                // The training image is copied in CopyPixels mode. The TrainingImage setter and
                // Execute use SharePixels instead.
                mTrainingImage = other_training_image.CopyBase(CogImageCopyModeConstants.CopyPixels);
            }
            ICogTransform2D other_uncorrected_root_from_raw_corrected_transform = Other.mUncorrectedRootFromRawCorrectedTransform;
            if (other_uncorrected_root_from_raw_corrected_transform != null)
            {
                mUncorrectedRootFromRawCorrectedTransform = other_uncorrected_root_from_raw_corrected_transform.CopyBase();
            }
            CogCalibCheckerboard render_instance = Other.mCheckerboard;
            if (render_instance != null)
            {
                // The cloned checkerboard must be subscribed here. Without the handler, changes to
                // it would never reach this corrector's Changed event.
                mCheckerboard = new CogCalibCheckerboard(render_instance);
                mCheckerboard.Changed += new CogChangedEventHandler(OnCheckerboardChanged);
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public CogCalibImageCorrector()
        {
            mIsDisposed = false;
            mIsDeserialized = false;
            mCheckerboard = null;
            mTrainingImage = null;
            mUncorrectedRootFromRawCorrectedTransform = null;
            // The checkerboard is fully configured before the handler is attached at the end of
            // the constructor. Any Changed events raised by these setup assignments are therefore
            // not re-raised by this object.
            CogCalibCheckerboard render_instance = new CogCalibCheckerboard();
            mCheckerboard = render_instance;
            render_instance.ExternalEnabled = true;
            mCheckerboard.ComputationMode = (CogCalibFixComputationModeConstants)4;
            mCheckerboard.Changed += new CogChangedEventHandler(OnCheckerboardChanged);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Routes a disposing call through OnDispose, which also unsubscribes from the
        /// checkerboard. The finalizer path goes straight to OnFinalize and leaves the event
        /// subscription alone.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                OnDispose();
            }
            else
            {
                OnFinalize();
            }
        }

        /// <summary>
        /// Sealed, so derived classes extend cleanup by overriding Dispose(bool) rather than this
        /// method.
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);
            // Do not re-create Dispose clean-up code here.
            // Calling GC.SuppressFinalize(this) will suppress the finalizer
            // from being called by the garbage collector.
            GC.SuppressFinalize(this);
        }

        private void OnDispose()
        {
            if (mCheckerboard != null)
            {
                // Removing a freshly created delegate works because C# delegate removal matches on
                // target and method, not on the delegate instance. On a second Dispose,
                // mCheckerboard is already null and this step is skipped.
                mCheckerboard.Changed -= new CogChangedEventHandler(OnCheckerboardChanged);
            }
            // Has no finalizer, call OnFinalize() to clean-up unmanaged resources
            OnFinalize();
        }

        /// <summary>
        /// Clears the three references only on the first call, then marks the object disposed. A
        /// repeated call changes nothing beyond setting the flag again.
        /// </summary>
        private void OnFinalize()
        {
            if (!mIsDisposed)
            {
                mUncorrectedRootFromRawCorrectedTransform = null;
                mTrainingImage = null;
                mCheckerboard = null;
            }
            mIsDisposed = true;
        }

        /// <summary>
        /// Do not implement this function yourself.
        /// Deserialization callback.  Fixes the calibration external, which is not serialized.
        /// </summary>
        /// <param name="sender">Unused.</param>
        public virtual void OnDeserialization(Object sender)
        {
            // Runs once per instance (see mIsDeserialized).
            if (!mIsDeserialized)
            {
                mIsDeserialized = true;
                bool uncorrected_camera_cal = false;
                if (mUncorrectedRootFromRawCorrectedTransform != null)
                {
                    // Uses exact type equality, so a subclass of CogTransform2DCameraCalibration
                    // does not count.
                    uncorrected_camera_cal = mUncorrectedRootFromRawCorrectedTransform.GetType() == typeof(CogTransform2DCameraCalibration);
                }
                bool calibrated_linescan = false;
                CogCalibCheckerboard render_instance = mCheckerboard;
                if (render_instance != null)
                {
                    if (render_instance.GetComputedUncalibratedFromRawCalibratedTransform() != null)
                    {
                        // Also exact type equality. The computed transform is fetched twice: once
                        // for the null test and once for the type test.
                        calibrated_linescan = mCheckerboard.GetComputedUncalibratedFromRawCalibratedTransform().GetType() == typeof(CogTransform2DLinescan);
                    }
                }
                bool is_calibrated = false;
                CogCalibCheckerboard render_instance1 = mCheckerboard;
                if (render_instance1 != null)
                {
                    is_calibrated = render_instance1.Calibrated;
                }
                // Both conditions must hold before the external transform is reapplied. Example: a
                // camera-calibration transform, a linescan computed transform and Calibrated =
                // true give SetExternal followed by Calibrate. The same case with Calibrated =
                // false gives only SetExternal. Any other combination skips both calls.
                if (uncorrected_camera_cal && calibrated_linescan)
                {
                    mCheckerboard.SetExternal(mUncorrectedRootFromRawCorrectedTransform);
                    if (is_calibrated)
                    {
                        mCheckerboard.Calibrate();
                    }
                }
                if (mCheckerboard != null)
                {
                    // The deserialization constructor attaches no handler, so change notifications
                    // from the checkerboard start only after this line runs.
                    mCheckerboard.Changed += new CogChangedEventHandler(OnCheckerboardChanged);
                }
            }
        }

        #endregion Methods

        #region Properties

        public ICogTransform2D UncorrectedRootFromRawCorrectedTransform
        {
            get => mIsDisposed ? throw new ObjectDisposedException("UncorrectedRootFromRawCorrectedTransform") : this.mUncorrectedRootFromRawCorrectedTransform;
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("UncorrectedRootFromRawCorrectedTransform");
                }
                // The comparison is by reference. Assigning the same instance again skips
                // SetExternal and the change event, while an equal but distinct transform triggers
                // both.
                if (!ReferenceEquals(this.mUncorrectedRootFromRawCorrectedTransform, value))
                {
                    this.mUncorrectedRootFromRawCorrectedTransform = value;
                    this.mCheckerboard.SetExternal(value);
                    // OnCheckerboardChanged never produces this flag, so the change is reported
                    // here directly.
                    base.OnChanged(SfUncorrectedRootFromRawCorrectedTransform);
                }
            }
        }

        public ICogImage TrainingImage
        {
            get => mIsDisposed ? throw new ObjectDisposedException("TrainingImage") : this.mTrainingImage;
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("TrainingImage");
                }
                if (!ReferenceEquals(value, this.mTrainingImage))
                {
                    this.mTrainingImage = value;
                    // Null is passed straight through, which clears the checkerboard's calibration
                    // image.
                    if (value == null)
                    {
                        mCheckerboard.CalibrationImage = value;
                    }
                    else
                    {
                        // The selected space name is set on the copy, not on the caller's image.
                        // This is the same preparation Execute applies to run images, so training
                        // and run images reach the checkerboard in the same form.
                        ICogImage cogImage = value.CopyBase(CogImageCopyModeConstants.SharePixels);
                        cogImage.SelectedSpaceName = "@";
                        mCheckerboard.CalibrationImage = cogImage;
                    }
                }
            }
        }

        public double MaxErrorInPixels
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("MaxErrorInPixels");
                }

                return mCheckerboard.OwnedWarpParams.WarpMaxErrorInPixels;
            }
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("MaxErrorInPixels");
                }
                // Zero and negative values are rejected, e.g. 0 or -0.5 throws. The localized
                // message is formatted with the property name and "0" as the bound.
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException(
                        String.Format(CogLocalizer.GetString(typeof(Implementation.Resources.CogCoreResourceKeys), Implementation.Resources.CogCoreResourceKeys.RkInvalidArgGT_2), "MaxErrorInPixels", "0"));
                }
                mCheckerboard.OwnedWarpParams.WarpMaxErrorInPixels = value;
            }
        }

        public double CorrectedPixelScaling
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("CorrectedPixelScaling");
                }

                return mCheckerboard.OwnedWarpParams.WarpScaling;
            }
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("CorrectedPixelScaling");
                }
                // Same rule as MaxErrorInPixels: values must be greater than zero.
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException(
                        String.Format(CogLocalizer.GetString(typeof(Implementation.Resources.CogCoreResourceKeys), Implementation.Resources.CogCoreResourceKeys.RkInvalidArgGT_2), "CorrectedPixelScaling", "0"));
                }
                mCheckerboard.OwnedWarpParams.WarpScaling = value;
            }
        }

        public double CorrectedPixelRotation
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("CorrectedPixelRotation");
                }

                return mCheckerboard.OwnedWarpParams.WarpRotation;
            }
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("CorrectedPixelRotation");
                }

                // Unlike scaling and error, rotation accepts any value, including zero and
                // negatives.
                mCheckerboard.OwnedWarpParams.WarpRotation = value;
            }
        }

        public CogRectangle DestinationRectangle
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("DestinationRectangle");
                }

                return mCheckerboard.OwnedWarpParams.WarpDestinationRectangle;
            }
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("DestinationRectangle");
                }

                // The rectangle is passed to the warp parameters as given, with no check here.
                mCheckerboard.OwnedWarpParams.WarpDestinationRectangle = value;
            }
        }

        public double CorrectedOriginX
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("CorrectedOriginX");
                }

                return mCheckerboard.CalibratedOriginX;
            }
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("CorrectedOriginX");
                }
                mCheckerboard.CalibratedOriginX = value;
            }
        }

        public double CorrectedOriginY
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("CorrectedOriginY");
                }

                return mCheckerboard.CalibratedOriginY;
            }
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("CorrectedOriginY");
                }
                mCheckerboard.CalibratedOriginY = value;
            }
        }

        /// <summary>
        /// Write-only property. It translates the corrector's space enum into the checkerboard's
        /// enum before storing it.
        /// </summary>
        public CogCalibImageCorrectorAdjustmentSpaceConstants CorrectedOriginSpace
        {
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("CorrectedOriginSpace");
                }
                CogCalibCheckerboardAdjustmentSpaceConstants render_instance;
                // RawCorrected maps to RawCalibrated and UncorrectedRoot maps to Uncalibrated. Any
                // other value, such as an undefined integer cast to the enum, throws
                // ArgumentException before the checkerboard is touched.
                switch (value)
                {
                    case CogCalibImageCorrectorAdjustmentSpaceConstants.RawCorrected:
                        {
                            render_instance = CogCalibCheckerboardAdjustmentSpaceConstants.RawCalibrated;
                            break;
                        }
                    case CogCalibImageCorrectorAdjustmentSpaceConstants.UncorrectedRoot:
                        {
                            render_instance = CogCalibCheckerboardAdjustmentSpaceConstants.Uncalibrated;
                            break;
                        }
                    default:
                        {
                            throw new ArgumentException("CogCalibImageCorrectorAdjustmentSpaceConstants");
                        }
                }

                mCheckerboard.CalibratedOriginSpace = render_instance;
            }
        }

        public double CorrectedXAxisRotation
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("CorrectedXAxisRotation");
                }

                return mCheckerboard.CalibratedXAxisRotation;
            }
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("CorrectedXAxisRotation");
                }
                mCheckerboard.CalibratedXAxisRotation = value;
            }
        }

        /// <summary>
        /// Write-only, with the same enum mapping and the same exception as CorrectedOriginSpace.
        /// </summary>
        public CogCalibImageCorrectorAdjustmentSpaceConstants CorrectedXAxisRotationSpace
        {
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("CorrectedXAxisRotationSpace");
                }
                CogCalibCheckerboardAdjustmentSpaceConstants render_instance;
                switch (value)
                {
                    case CogCalibImageCorrectorAdjustmentSpaceConstants.RawCorrected:
                        {
                            render_instance = CogCalibCheckerboardAdjustmentSpaceConstants.RawCalibrated;
                            break;
                        }
                    case CogCalibImageCorrectorAdjustmentSpaceConstants.UncorrectedRoot:
                        {
                            render_instance = CogCalibCheckerboardAdjustmentSpaceConstants.Uncalibrated;
                            break;
                        }
                    default:
                        {
                            throw new ArgumentException("CogCalibImageCorrectorAdjustmentSpaceConstants");
                        }
                }

                mCheckerboard.CalibratedXAxisRotationSpace = render_instance;
            }
        }

        public bool SwapCorrectedHandedness
        {
            // MarshalAs U1 marshals the bool as a single byte for interop callers. The setter
            // carries the same attribute.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("SwapCorrectedHandedness");
                }

                return mCheckerboard.SwapCalibratedHandedness;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("SwapCorrectedHandedness");
                }
                mCheckerboard.SwapCalibratedHandedness = value;
            }
        }

        /// <summary>
        /// Read-only. It reports the checkerboard's Calibrated state, which Train and Untrain
        /// change through Calibrate and Uncalibrate.
        /// </summary>
        public bool Trained
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Trained");
                }

                return mCheckerboard.Calibrated;
            }
        }

        /// <summary>
        /// Read-only view of the undistorted calibration image held by the checkerboard's warp
        /// parameters.
        /// </summary>
        public ICogImage CorrectedTrainingImage
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("CorrectedTrainingImage");
                }

                return mCheckerboard.OwnedWarpParams.UndistortedCalibrationImage;
            }
        }

        public CogImage8Grey CorrectedTrainingImageMask
        {
            [SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible")]
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("CorrectedTrainingImageMask");
                }

                return mCheckerboard.OwnedWarpParams.UndistortedCalibrationImageMask;
            }
        }

        public CogImage8Grey CorrectedImageMask
        {
            [SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible")]
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("CorrectedImageMask");
                }

                return mCheckerboard.OwnedWarpParams.OutputImageMask;
            }
        }

        #endregion Properties

        #region Methods used to support user scripts

        /// <summary>
        /// Returns the correction transform from the input image.
        /// </summary>
        public ICogTransform2D GetUncorrectedPixelFromCorrectedPixelTransform(ICogImage inputImage)
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("GetUncorrectedPixelFromCorrectedPixelTransform");
            }
            if (inputImage == null)
            {
                throw new ArgumentNullException("inputImage");
            }

            // The transform is computed per input image by the warp parameters. A null image is
            // rejected before they are called.
            return mCheckerboard.OwnedWarpParams.GetInputPixelFromOutputPixelTransform(inputImage);
        }

        /// <summary>
        /// Returns the correction transform.
        /// </summary>
        public ICogTransform2D GetComputedUncorrectedRootFromCorrectedTransform()
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("GetComputedUncorrectedRootFromCorrectedTransform");
            }

            // Returns the checkerboard's uncalibrated-from-calibrated transform unchanged.
            return mCheckerboard.GetComputedUncalibratedFromCalibratedTransform();
        }

        /// <summary>
        /// Returns the coordinate transform of the corrected root from the corrected coordinate system of the corrected input image.
        /// </summary>
        public CogTransform2DLinear GetCorrectedRootFromCorrectedTransform()
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("GetCorrectedRootFromCorrectedTransform");
            }

            // Read from the warp parameters' output-image-root transform.
            return mCheckerboard.OwnedWarpParams.GetOutputImageRootFromCalibratedTransform();
        }

        /// <summary>
        /// Trains the corrector using TrainingImage, UncorrectedRootFromRawCorrectedTransform and other training parameters.
        /// </summary>
        public void Train()
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("Train");
            }
            // The check reads the property, not the field, so the disposed test inside the getter
            // applies as well. The exception names the property because there is no parameter.
            if (UncorrectedRootFromRawCorrectedTransform == null)
            {
                throw new ArgumentNullException("UncorrectedRootFromRawCorrectedTransform");
            }

            // The result becomes visible through Trained, which reads the checkerboard's
            // Calibrated state.
            mCheckerboard.Calibrate();
        }

        /// <summary>
        /// Removes the correction.
        /// </summary>
        public void Untrain()
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("Untrain");
            }

            // Needs nothing beyond the instance not being disposed. No transform or image check is
            // made.
            mCheckerboard.Uncalibrate();
        }

        /// <summary>
        /// Runs the transform to produce an undistorted output image.
        /// </summary>
        /// <param name="inputImage">The image to be corrected.</param>
        /// <param name="runParams">Contains associated, temporal run properties.</param>
        /// <returns>The corrected image.</returns>
        public ICogImage Execute(ICogImage inputImage, CogCalibImageCorrectorRunParams runParams)
        {
            // Missing inputs raise the library's operator exceptions rather than
            // ArgumentNullException.
            if (inputImage == null)
            {
                throw new Exceptions.CogOperatorNoInputImageException();
            }
            if (runParams == null)
            {
                throw new Exceptions.CogOperatorNoRunParamsException();
            }

            // Same preparation as the TrainingImage setter: a SharePixels copy whose selected
            // space name is set on the copy, leaving inputImage's own setting untouched.
            ICogImage uiImage = inputImage.CopyBase(CogImageCopyModeConstants.SharePixels);
            uiImage.SelectedSpaceName = "@";
            CogCalibCheckerboardRunParams checkerboardRunParams = Module1.atn(runParams);
            // The checkerboard's output image is returned as is.
            ICogImage renderInstance = mCheckerboard.Execute(uiImage, checkerboardRunParams);

            return renderInstance;
        }
        #endregion Methods used to support user scripts

        #region Private functions that are not part of API

        /// <summary>
        /// Maps each checkerboard bit to one corrector flag, testing every bit independently.
        /// Example: stateFlags = 257 (bits 256 and 1) gives SfTrainingImage | SfMaxErrorInPixels =
        /// 512 + 32768 = 33280.
        /// </summary>
        private void OnCheckerboardChanged(object sender, CogChangedEventArgs e)
        {
            long stateFlags = e.StateFlags;
            // Translate CogCalibCheckerboard state flags to our state flags.
            var translatedFlags = 0L;

            // Training - Unit.
            if ((stateFlags & 33554432L) != 0)
            {
                translatedFlags |= SfTrained;
            }

            // Correction parameters.
            if ((stateFlags & 2097152L) != 0)
            {
                translatedFlags |= SfCorrectedOriginSpace;
            }
            if ((stateFlags & 524288L) != 0)
            {
                translatedFlags |= SfCorrectedOriginX;
            }
            if ((stateFlags & 1048576L) != 0)
            {
                translatedFlags |= SfCorrectedOriginY;
            }
            if ((stateFlags & 4194304L) != 0)
            {
                translatedFlags |= SfCorrectedXAxisRotation;
            }
            if ((stateFlags & 8388608L) != 0)
            {
                translatedFlags |= SfCorrectedXAxisRotationSpace;
            }
            if ((stateFlags & 16777216L) != 0)
            {
                translatedFlags |= SfSwapCorrectedHandedness;
            }

            if ((stateFlags & 256L) != 0)
            {
                translatedFlags |= SfTrainingImage;
            }
            if ((stateFlags & 67108864L) != 0)
            {
                translatedFlags |= SfGetComputedUncorrectedRootFromCorrectedTransform;
            }
            if ((stateFlags & 128L) != 0)
            {
                translatedFlags |= SfGetCorrectedRootFromCorrectedTransform;
            }
            if ((stateFlags & 64L) != 0)
            {
                translatedFlags |= SfCorrectedImageMask;
            }

            if ((stateFlags & 16L) != 0)
            {
                translatedFlags |= SfCorrectedTrainingImage;
            }
            if ((stateFlags & 32L) != 0)
            {
                translatedFlags |= SfCorrectedTrainingImageMask;
            }
            if ((stateFlags & 2L) != 0)
            {
                translatedFlags |= SfDestinationRectangle;
            }
            if ((stateFlags & 1L) != 0)
            {
                translatedFlags |= SfMaxErrorInPixels;
            }
            if ((stateFlags & 8L) != 0)
            {
                translatedFlags |= SfCorrectedPixelRotation;
            }
            if ((stateFlags & 4L) != 0)
            {
                translatedFlags |= SfCorrectedPixelScaling;
            }
            // Seventeen checkerboard bits are recognised. An event carrying only other bits, such
            // as 512, yields 0 and raises nothing.
            if (translatedFlags != 0)
            {
                OnChanged(translatedFlags);
            }
        }

        #endregion Private functions that are not part of API
    }
}
