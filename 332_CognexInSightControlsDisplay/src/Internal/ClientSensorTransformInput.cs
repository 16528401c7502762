using System.Drawing;
using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.Internal {
    /// <summary>
    /// This is a temporary class used to simplify the process
    /// of calculating the client&lt;=&gt;sensor coordinate transformation.  It will serve
    /// as a placeholder until the current plugin architecture is modified to
    /// host only one SolmetorInSightControl_Base per display (instead of using the lower
    /// level of abstraction of SolmetorInSightDisplay_Base).
    /// </summary>
    internal class ClientSensorTransformInput {

        /// <summary>
        /// Every field is readonly and set only in the constructor, so an instance is an immutable
        /// snapshot of the display state at one moment; build a new one whenever any input changes.
        /// </summary>
        private readonly Rectangle             mAcqSensorBounds;
        private readonly Rectangle             mIncomingCroppedRect;
        private readonly Size                  mSensorSize;
        private readonly Rectangle             mImageDrawRect;
        private readonly double                mImageScale;
        private readonly PointF                mImageOffset;
        private readonly SolmetorImageOrientation   mImageOrientation;
        private readonly Rectangle             mDisplayBounds;

        public Rectangle AcquiredSensorBounds {
            get { return mAcqSensorBounds; }
        }

        public Rectangle IncomingCroppedRegion {
            get { return mIncomingCroppedRect; }
        }

        public Size SensorSize {
            get { return mSensorSize; }
        }

        public Rectangle ImageDrawRectangle {
            get { return mImageDrawRect; }
        }

        public double ImageScale {
            get { return mImageScale; }
        }

        public PointF ImageOffset {
            get { return mImageOffset; }
        }

        public SolmetorImageOrientation ImageOrientation {
            get { return mImageOrientation; }
        }

        public Rectangle DisplayBounds {
            get { return mDisplayBounds; }
        }

        /// <summary>
        /// The parameter order differs from the field order: displayBounds comes before
        /// imageOrientation, so positional callers must follow this signature, not the property
        /// list.
        /// </summary>
        public ClientSensorTransformInput(Rectangle acqSensorBounds, Rectangle incomingCroppedRegion, Size sensorSize,
            Rectangle imageDrawRectangle, double imageScale, PointF imageOffset, Rectangle displayBounds,
            SolmetorImageOrientation imageOrientation) {
            // Rectangle, Size and PointF are structs, so these are copies and later changes to the
            // caller's values do not reach this instance.
            mAcqSensorBounds = acqSensorBounds;
            mIncomingCroppedRect = incomingCroppedRegion;
            mSensorSize = sensorSize;
            mImageDrawRect = imageDrawRectangle;
            // No range check is made here; a zero scale is stored as given, so any transform
            // dividing by ImageScale must guard against it.
            mImageScale = imageScale;
            mImageOffset = imageOffset;
            mDisplayBounds = displayBounds;
            mImageOrientation = imageOrientation;
        }

    }

}
