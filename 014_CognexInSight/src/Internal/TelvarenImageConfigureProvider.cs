/*
 * Serves the native, recommended and current image configurations for a sensor and forwards
 * configuration changes to the device. The constructor builds the native configuration from the
 * processor constants and the latest result image's acquired area, then starts the current
 * configuration equal to it. Setting ImageConfiguration stores the value, turns Color24 and
 * Color32 into Color16, and, when crop and scale is supported, sends a crop/scale request followed
 * by a GUI-ready message. Changes to the native valid bounds or to the starting orientation raise
 * NativeImageConfigurationChanged. The recommended configuration is the native one with that
 * starting orientation.
 */
using Cognex.InSight.Sensor;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Services;

namespace Cognex.InSight.Internal
{
    internal class TelvarenImageConfigureProvider : ITelvarenRecommendedImageConfigureService, ITelvarenImageConfigureService
    {
        readonly SolmetorInSight mInSight;
        TelvarenImageConfiguration mNativeImageConfiguration;
        TelvarenImageConfiguration mImageConfiguration;
        readonly bool mCropScaleSupported;
        bool mHasBeenSet;
        TelvarenCoordinateOrientation mStartingImageOrientation;
        readonly int mSubSystem;

        public TelvarenImageConfigureProvider(SolmetorInSight insight, bool cropScaleSupported, int subSystem)
        {
            mInSight = insight;
            mSubSystem = subSystem;
            SolmetorProcessorConstants processorConstants = mInSight.Sensor.ProcessorConstants;
            mNativeImageConfiguration.Size = new TelvarenVector2(processorConstants.ImageWidth, processorConstants.ImageHeight);
            mNativeImageConfiguration.PixelFormat = processorConstants.IsColor ? TelvarenPixelFormat.Color16 : TelvarenPixelFormat.Grey8;
            mNativeImageConfiguration.Orientation = TelvarenCoordinateOrientation.Default;
            mNativeImageConfiguration.ImageQuality = TelvarenImageQuality.Normal;
            // The bounds are offset by half a pixel. A 640x480 sensor gives bounds starting at
            // (-0.5, -0.5) with size 640x480, and UpdateNativeValidBounds may then replace them
            // with the result image's acquired area.
            mNativeImageConfiguration.ValidBounds = new TelvarenRectangleF(-0.5f, -0.5f, processorConstants.ImageWidth, processorConstants.ImageHeight);
            // No handler can be subscribed while the constructor runs, so this call only adjusts
            // the bounds. It must come before the next line so the current configuration starts
            // with the updated bounds.
            UpdateNativeValidBounds();
            mImageConfiguration = mNativeImageConfiguration;
            mCropScaleSupported = cropScaleSupported;
            mStartingImageOrientation = mNativeImageConfiguration.Orientation;
        }

        #region interface ITelvarenRecommendedImageConfigureService Members

        public bool HasBeenSet
        {
            get { return mHasBeenSet; }
        }

        public TelvarenImageConfiguration NativeImageConfiguration
        {
            get
            {
                return mNativeImageConfiguration;
            }
        }

        public event System.EventHandler NativeImageConfigurationChanged;

        #endregion

        #region interface ITelvarenImageConfigureService Members

        public TelvarenImageConfiguration ImageConfiguration
        {
            get
            {
                return mImageConfiguration;
            }
            set
            {
                // The first assignment always goes through, even when it equals the native
                // default, so the device receives at least one crop/scale request. Later
                // assignments equal to the stored configuration are ignored.
                if (!mHasBeenSet || ! mImageConfiguration.Equals(value))
                {
                    mImageConfiguration = value;
                    // The conversion happens after storing, so ImageConfiguration reads back
                    // Color16 for these formats rather than the value that was assigned.
                    if (mImageConfiguration.PixelFormat == TelvarenPixelFormat.Color24 ||
                        mImageConfiguration.PixelFormat == TelvarenPixelFormat.Color32)
                    {
                        mImageConfiguration.PixelFormat = TelvarenPixelFormat.Color16;
                    }
                    mHasBeenSet = true;
                    // When crop and scale is unsupported, nothing is sent, but the value is still
                    // stored and HasBeenSet becomes true.
                    if (mCropScaleSupported)
                    {
                        SolmetorIspClient isp = mInSight.GetInternalIsp();
                        isp.SendSetCropScale(
                            mImageConfiguration.ValidBounds,
                            (TelvarenVector2F)mImageConfiguration.Size,
                            mImageConfiguration.ImageQuality,
                            false,
                            mImageConfiguration.Orientation,
                            mImageConfiguration.PixelFormat,
                            mSubSystem);
                        // The GUI-ready message always follows the crop/scale request and is never
                        // sent alone.
                        mInSight.GetInternalIsp().SendGUIReady();
                    }
                }
            }
        }

        /// <summary>
        /// Always reports true, and assigning a value has no effect.
        /// </summary>
        public bool SendImagesEnabled
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        #endregion

        #region Implementation of ITelvarenRecommendedImageConfigureService

        public TelvarenImageConfiguration RecommendedImageConfiguration 
        {
            get
            {
                TelvarenImageConfiguration recommendedImageConfiguration = mNativeImageConfiguration;
                recommendedImageConfiguration.Orientation = StartingImageOrientation;
                return recommendedImageConfiguration;
            }
        }

        internal void UpdateNativeValidBounds()
        {
            // Without results or a result image this method does nothing, and the bounds from the
            // processor constants remain.
            if (mInSight != null && mInSight.Results != null)
            {
                SolmetorImage image = mInSight.Results.Image;
                if (image != null)
                {
                    // The acquired area gets the same half-pixel shift as the constructor's
                    // bounds. Start column 100, start row 50 and a size of 200x150 give a
                    // rectangle at (99.5, 49.5) with size 200x150.
                    var newValidBounds = new TelvarenRectangleF(
                        image.StartColumn - 0.5f,
                        image.StartRow - 0.5f,
                        image.AcquiredWidth,
                        image.AcquiredHeight);
                    // The event fires only when the bounds actually change. The current
                    // ImageConfiguration keeps its old bounds.
                    if (newValidBounds != mNativeImageConfiguration.ValidBounds)
                    {
                        mNativeImageConfiguration.ValidBounds = newValidBounds;
                        if (null != NativeImageConfigurationChanged)
                        {
                            NativeImageConfigurationChanged(this, System.EventArgs.Empty);
                        }
                    }
                }
            }
        }

        internal TelvarenCoordinateOrientation StartingImageOrientation
        {
            get { return mStartingImageOrientation; }
            set
            {
                // Assigning the orientation that is already set raises no event.
                if (value != mStartingImageOrientation)
                {
                    mStartingImageOrientation = value;
                    if (null != NativeImageConfigurationChanged)
                    {
                        NativeImageConfigurationChanged(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        #endregion
    }
}
