using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Cognex.InSight;
using Cognex.Explorer.Framework;
using Cognex.InSight.Controls.UI;
using Cognex.Explorer.Diagnostics;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Transforms between the coordinate systems of the sensor and the positioning control.
    /// </summary>
    internal sealed class DisplaySensorPositioningMap : DynamicValueComputed
    {
        #region Member Variables

        private readonly DisplayActiveResultSet mActiveResultSet;
        private readonly DisplayImageOrientation mImageOrientation;
        private bool mShiftPartialImage = false;
        private Size mSensorSize;
        private Rectangle mAcquiredSensorBounds;
        private Rectangle mAcquiredCroppedBounds;
        private Size mPositioningSize;
        /// <summary>
        /// Resolution is compared on commit, so a change in ResolutionScale alone still raises
        /// OnChanged even though no property exposes it.
        /// </summary>
        private int mResolution = 1;
        private Matrix mSensorToPositioningTransform;

        #endregion
        #region Operations

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="activeResultSet"></param>
        /// <param name="imageRotation"></param>
        public DisplaySensorPositioningMap(DisplayActiveResultSet activeResultSet,
            DisplayImageOrientation imageRotation)
            : base(new DynamicValue[] { activeResultSet, imageRotation })
        {
            mActiveResultSet = activeResultSet;
            mImageOrientation = imageRotation;
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets the sensor's physical size.
        /// </summary>
        public Size SensorSize
        {
            get
            {
                Validate();
                return mSensorSize;
            }
        }

        /// <summary>
        /// Gets the size of the positioning space after orientation is applied.
        /// </summary>
        public Size PositioningSize
        {
            get
            {
                Validate();
                return mPositioningSize;
            }
        }

        /// <summary>
        /// Gets the portion of the image that was acquired in sensor coordinates (before orientation).
        /// </summary>
        public Rectangle AcquiredSensorBounds
        {
            get
            {
                Validate();
                return mAcquiredSensorBounds;
            }
        }

        /// <summary>
        /// Gets the portion of the image that was actually filled with data in sensor coordinates (before orientation).
        /// </summary>
        public Rectangle AcquiredCroppedBounds
        {
            get
            {
                Validate();
                return mAcquiredCroppedBounds;
            }
        }

        /// <summary>
        /// Gets or sets whether the image should be shifted to fill the area opposite the acquired region.
        /// </summary>
        public bool ShiftPartialImage
        {
            get
            {
                Validate();
                return mShiftPartialImage;
            }
            set
            {
                if (mShiftPartialImage != value)
                {
                    mShiftPartialImage = value;
                    // Changing the shift mode changes the whole transform, so it forces a
                    // recompute.
                    Invalidate(true);
                }
            }
        }

        /// <summary>
        /// Converts a point from sensor coordinates to positioning control coordinates.
        /// </summary>
        /// <param name="pt">A point in the sensor's coordinate system (before orientation is applied).</param>
        /// <returns>A point in the positioning control's coordinate system.</returns>
        /// <remarks>
        /// This overload has the benefit of allowing the matrix transform to be cached across multiple
        /// transformations without having to retrieve it and apply it directly.  This can help in performance-sensitive scenarios.
        /// </remarks>
        public PointF SensorToPositioning(PointF pt)
        {
            Validate();
            PointF[] transformed = new PointF[] { pt };
            mSensorToPositioningTransform.TransformPoints(transformed);
            return transformed[0];
        }

        /// <summary>
        /// Gets the transform to convert from sensor coordinates to positioning control coordinates.
        /// </summary>
        /// <returns>The transform from the sensor's physical point space to the space used by the positioning control.</returns>
        /// <remarks>
        /// <para>
        /// The positioning control orients the image so that it is upright. This allows the user to see what appears
        /// to be the correct orientation when working with the sensor.  This also means that the actual area of the image
        /// that was acquired appears to move within the positioning control as the image's orientation changes.
        /// </para>
        /// <para>
        /// The returned matrix is intended to be used as a read-only transform against points taken from a parent <see cref="InSightDisplay"/>
        /// ancestor.  Other use cases are not specifically prohibited, but may not produce expected results.
        /// </para>
        /// </remarks>
        public Matrix SensorToPositioningTransform
        {
            get
            {
                Validate();
                return mSensorToPositioningTransform;
            }
        }
        #endregion
        #region DynamicValueComputed Implementation

        protected override void Update()
        {
            // Retrieve size of the sensor
            Size sensorSize = new Size(0, 0);
            Size positioningSize = new Size(0, 0);
            Rectangle acquiredSensorBounds = new Rectangle(0, 0, 0, 0);
            Rectangle acquiredCroppedBounds = new Rectangle(0, 0, 0, 0);
            Matrix sensorToPositioningTransform = null;
            int resolution = 1;
 
            if (mActiveResultSet.Value != null)
            {
                if (mActiveResultSet.Value.ProcessorConstants != null)
                    sensorSize = new Size
                        (mActiveResultSet.Value.ProcessorConstants.ImageWidth,
                        mActiveResultSet.Value.ProcessorConstants.ImageHeight);

                SolmetorImage image = mActiveResultSet.Value.Image;
                if (image != null)
                {
                    resolution = image.ResolutionScale;
                    acquiredSensorBounds = new Rectangle(
                        image.StartColumn,
                        image.StartRow,
                        image.AcquiredWidth,
                        image.AcquiredHeight);
                    // The cropped bounds are part of the change comparison below, so a change to
                    // the crop alone raises OnChanged.
                    acquiredCroppedBounds = image.CroppedRegion;

                    // Compute clamping
                    if (mShiftPartialImage)
                    {
                        switch (mImageOrientation.Value)
                        {
                            case SolmetorImageOrientation.Rotate180:
                                positioningSize = sensorSize;
                                // Maps (x, y) to (W - x, H - y). For example, on a 640x480 sensor
                                // the point (0,0) maps to (640,480).
                                sensorToPositioningTransform = new Matrix(
                                    -1, 0, 0, -1,
                                    sensorSize.Width,
                                    sensorSize.Height);
                                break;
                            case SolmetorImageOrientation.RotateCounterclockwise90:
                                positioningSize = new Size(sensorSize.Height, sensorSize.Width);
                                // Maps (x, y) to (y, W - x), so the positioning size swaps width
                                // and height.
                                sensorToPositioningTransform = new Matrix(
                                    0, -1, 1, 0,
                                    0,
                                    sensorSize.Width);
                                break;
                            case SolmetorImageOrientation.RotateClockwise90:
                                positioningSize = new Size(sensorSize.Height, sensorSize.Width);
                                // Maps (x, y) to (H - y, x).
                                sensorToPositioningTransform = new Matrix(
                                    0, 1, -1, 0,
                                    sensorSize.Height,
                                    0);

                                break;
                            default:
                                positioningSize = sensorSize;
                                sensorToPositioningTransform = new Matrix(1, 0, 0, 1, 0, 0);
                                break;
                        }
                    }
                    else
                    {
                        switch (mImageOrientation.Value)
                        {
                            case SolmetorImageOrientation.Rotate180:
                                positioningSize = acquiredSensorBounds.Size;
                                // The -1 maps the last acquired pixel onto 0. For example, with
                                // X=10 and Width=100, x=109 maps to 0.
                                sensorToPositioningTransform = new Matrix(
                                    -1, 0, 0, -1,
                                    acquiredSensorBounds.Width + acquiredSensorBounds.X - 1,
                                    acquiredSensorBounds.Height + acquiredSensorBounds.Y - 1);
                                break;
                            case SolmetorImageOrientation.RotateCounterclockwise90:
                                positioningSize = new Size(acquiredSensorBounds.Height, acquiredSensorBounds.Width);
                                // Maps (x, y) to (y - Y, X + Width - 1 - x), so the acquired
                                // region lands at the origin of the rotated space.
                                sensorToPositioningTransform = new Matrix(
                                    0, -1, 1, 0,
                                    -acquiredSensorBounds.Y,
                                    acquiredSensorBounds.Width + acquiredSensorBounds.X - 1);
                                break;
                            case SolmetorImageOrientation.RotateClockwise90:
                                positioningSize = new Size(acquiredSensorBounds.Height, acquiredSensorBounds.Width);
                                // Maps (x, y) to (Y + Height - 1 - y, x - X).
                                sensorToPositioningTransform = new Matrix(
                                    0, 1, -1, 0,
                                    acquiredSensorBounds.Height + acquiredSensorBounds.Y - 1,
                                    -acquiredSensorBounds.X);
                                break;
                            default:
                                positioningSize = acquiredSensorBounds.Size;
                                // A plain translation that moves the acquired region's corner to
                                // (0,0).
                                sensorToPositioningTransform = new Matrix(
                                    1, 0, 0, 1,
                                    -acquiredSensorBounds.X,
                                    -acquiredSensorBounds.Y);
                                break;
                        }
                    }
                }
            }
           
            if (sensorToPositioningTransform == null)
                sensorToPositioningTransform = new Matrix();

            // Commit changes
            if (mSensorSize != sensorSize ||
                mPositioningSize != positioningSize ||
                mAcquiredSensorBounds != acquiredSensorBounds ||
                mAcquiredCroppedBounds != acquiredCroppedBounds ||
                !sensorToPositioningTransform.Equals(mSensorToPositioningTransform) ||
                mResolution != resolution)
            {
                mSensorSize = sensorSize;
                mPositioningSize = positioningSize;
                mAcquiredSensorBounds = acquiredSensorBounds;
                mAcquiredCroppedBounds = acquiredCroppedBounds;
                if (mSensorToPositioningTransform != null)
                    mSensorToPositioningTransform.Dispose();
                mSensorToPositioningTransform = sensorToPositioningTransform;
                mResolution = resolution;
                OnChanged();
            }
            else
            {
                sensorToPositioningTransform.Dispose();
            }
        }

        #endregion
    }
}
