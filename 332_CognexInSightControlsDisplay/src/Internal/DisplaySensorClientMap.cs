/*
 * Computes where the acquired sensor image sits in the display control's client area, and the pair
 * of affine matrices that convert between client pixels and sensor pixels. Update reads several
 * inputs: the acquired and cropped sensor bounds, the sensor size and the shift flag from the
 * positioning map, plus the display scale, offset, drawing rectangle and orientation. It then
 * picks one of four orientation cases to build the client bounds and a client-to-sensor matrix.
 * The sensor-to-client matrix is always stored as that matrix's inverse. Results are cached in
 * fields and read through getters that call Validate first, and OnChanged fires only when a bounds
 * rectangle or the matrix actually differs.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.Explorer.Framework;
using Cognex.InSight.Controls.UI;
using Cognex.Explorer.Diagnostics;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Transforms between the sensor results an the control coordinate system.
    /// </summary>
    internal sealed class DisplaySensorClientMap : DynamicValueComputed
    {
        #region Member Variables

        /// <summary>
        /// These are the five inputs Update reads on every recompute; the constructor also passes
        /// the same objects to the base class as its dependency list.
        /// </summary>
        private readonly DisplayImageDrawingRectangle mImageDrawingRectangle;
        private readonly DisplaySensorPositioningMap mSensorPositioningMap;
        private readonly DisplayImageScale mImageScale;
        private readonly DisplayImageOffset mImageOffset;
        private readonly DisplayImageOrientation mImageOrientation;
        /// <summary>
        /// Both matrices are owned by this object: Update disposes the old instance whenever it
        /// swaps in a new one, and the getters return the live instance rather than a copy.
        /// </summary>
        private Matrix mSensorToClientTransform = new Matrix();
        private Matrix mClientToSensorTransform = new Matrix();
        /// <summary>
        /// These client-space rectangles have corners half a pixel up and left of whole client
        /// pixels; both always share the same origin and differ only in size.
        /// </summary>
        private RectangleF mAcquiredClientBounds;
        private RectangleF mAcquiredCroppedClientBounds;

        #endregion
        #region Operations

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="imageDrawingRectangle"></param>
        /// <param name="sensorPositioningMap"></param>
        /// <param name="imageScale"></param>
        /// <param name="imageOffset"></param>
        /// <param name="imageRotation"></param>
        public DisplaySensorClientMap(
            DisplayImageDrawingRectangle imageDrawingRectangle,
            DisplaySensorPositioningMap sensorPositioningMap,
            DisplayImageScale imageScale,
            DisplayImageOffset imageOffset,
            DisplayImageOrientation imageRotation)
            : base(new DynamicValue[] { imageDrawingRectangle, sensorPositioningMap, imageScale, imageOffset, imageRotation })
        {
            mImageDrawingRectangle = imageDrawingRectangle;
            mSensorPositioningMap = sensorPositioningMap;
            mImageScale = imageScale;
            mImageOffset = imageOffset;
            mImageOrientation = imageRotation;
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets the bounds of the entire acquisition region in client coordinates.
        /// </summary>
        public RectangleF AcquiredClientBounds
        {
            get
            {
                Validate();
                return mAcquiredClientBounds;
            }
        }

        /// <summary>
        /// Gets the bounds of the actual image in client coordinates.
        /// </summary>
        public RectangleF AcquiredCroppedClientBounds
        {
            get
            {
                Validate();
                return mAcquiredCroppedClientBounds;
            }
        }

        /// <summary>
        /// Both rectangles are built with the same origin, so this is true only when the rounded
        /// scaled sizes of the full acquisition and the cropped region differ.
        /// </summary>
        public bool IsCroppedImage
        {
            get
            {
                Validate();
                return mAcquiredCroppedClientBounds != mAcquiredClientBounds;
            }
        }

        /// <summary>
        /// Update disposes the returned instance when the transform changes, so read this property
        /// again after a change rather than keeping the old reference.
        /// </summary>
        public Matrix SensorToClientTransform
        {
            get
            {
                Validate();
                return mSensorToClientTransform;
            }
        }

        /// <summary>
        /// Maps client pixels to sensor pixels, where integer sensor coordinates are pixel centres,
        /// because each case maps the client edge to the sensor pixel index minus 0.5.
        /// </summary>
        public Matrix ClientToSensorTransform
        {
            get
            {
                Validate();
                return mClientToSensorTransform;
            }
        }
        #endregion
        #region DynamicValueComputed Implementation

        /// <summary>
        /// All outputs are computed into locals first and committed only at the end, so an
        /// exception or an unchanged result leaves the cached fields as they were.
        /// </summary>
        protected override void Update()
        {
            Rectangle acquiredSensorBounds = mSensorPositioningMap.AcquiredSensorBounds;
            Rectangle acquiredCroppedBounds = mSensorPositioningMap.AcquiredCroppedBounds;

            Size sensorSize = mSensorPositioningMap.SensorSize;
            double doubleScale = mImageScale.Value;
            // GDI+ matrices and RectangleF work in single precision, so the scale is narrowed once
            // here.
            float scale = (float)doubleScale;
            RectangleF acquiredClientBounds;
            RectangleF acquiredCroppedClientBounds;
            Matrix clientSensorTransform;

            // Image translation
            float scaleX = scale;
            // These fallback per-axis scales are used for the matrix when any bounds size is zero;
            // otherwise each case replaces them with the ratio of rounded client size to sensor
            // size.
            float scaleY = scale;
            // The sensor-pixel shifts stay zero unless ShiftPartialImage is set, in which case
            // each case sets them to the region's distance from the sensor edges that end up at
            // client left and top after orientation.
            int offsetX = 0;
            int offsetY = 0;

            // Sizes are rounded to whole client pixels with Convert.ToInt32, which rounds halves
            // to even: a 101-pixel width at scale 0.5 gives 50.5, which becomes 50.
            int scaledImageWidth = Convert.ToInt32(acquiredSensorBounds.Width * scale);
            int scaledImageHeight = Convert.ToInt32(acquiredSensorBounds.Height * scale);
            int scaledCroppedImageWidth = Convert.ToInt32(acquiredCroppedBounds.Width * scale);
            int scaledCroppedImageHeight = Convert.ToInt32(acquiredCroppedBounds.Height * scale);

            // Any orientation other than the three rotations falls to the default case, which
            // treats the image as unrotated.
            switch (mImageOrientation.Value)
            {
                case SolmetorImageOrientation.RotateCounterclockwise90:
                    /* offsetY corresponds to the amount the image is cropped from the top in the sensor's coordinate system. */
                    if (mSensorPositioningMap.ShiftPartialImage)
                    {
                        // A counterclockwise quarter turn sends the sensor's top edge to the
                        // client's left and its right edge to the client's top, so offsetY (rows
                        // above the region) shifts along client X and offsetX (columns right of
                        // it) along client Y.
                        offsetY = acquiredSensorBounds.Y;
                        offsetX =
                            sensorSize.Width
                            - acquiredSensorBounds.Right;
                    }
                    // The origin is rounded to a whole client pixel, moved by the drawing
                    // rectangle's origin, then pulled back half a pixel so that pixel edges line
                    // up; width and height are swapped for the quarter turn.
                    acquiredClientBounds = new RectangleF(
                        Convert.ToInt32((-mImageOffset.Value.X + offsetY)
                            * scale)
                            + mImageDrawingRectangle.Value.X
                            - 0.5f,
                        Convert.ToInt32((-mImageOffset.Value.Y + offsetX)
                            * scale)
                            + mImageDrawingRectangle.Value.Y
                            - 0.5f,
                        scaledImageHeight,
                        scaledImageWidth);
                    // The cropped bounds reuse the full bounds' origin and take only the cropped
                    // region's scaled size; the other cases build them the same way.
                    acquiredCroppedClientBounds = new RectangleF(
                        Convert.ToInt32((-mImageOffset.Value.X + offsetY)
                            * scale)
                            + mImageDrawingRectangle.Value.X
                            - 0.5f,
                        Convert.ToInt32((-mImageOffset.Value.Y + offsetX)
                            * scale)
                            + mImageDrawingRectangle.Value.Y
                            - 0.5f,
                        scaledCroppedImageHeight,
                        scaledCroppedImageWidth);

                    // Zero-sized bounds would make the ratios zero or infinite, so in that case
                    // the fallback scale is kept instead.
                    if (acquiredSensorBounds.Width > 0 &&
                        acquiredSensorBounds.Height > 0 &&
                        acquiredClientBounds.Height > 0 &&
                        acquiredClientBounds.Width > 0)
                    {
                        // After the quarter turn, client width runs along sensor rows, so it is
                        // divided by the sensor height; using the rounded client size makes the
                        // matrix land exactly on the rounded bounds.
                        scaleX = acquiredClientBounds.Width / acquiredSensorBounds.Height;
                        scaleY = acquiredClientBounds.Height / acquiredSensorBounds.Width;
                    }
                    // Maps client (x, y) to sensor ((Bottom - y) / scaleY + X - 0.5, (x - Left) /
                    // scaleX + Y - 0.5), so the client's bottom-left corner lands on the top-left
                    // edge of the first acquired sensor pixel.
                    clientSensorTransform = new Matrix(
                        0,
                        1f / scaleX,
                        -1f / scaleY,
                        0,
                        acquiredSensorBounds.X - 0.5f + acquiredClientBounds.Bottom / scaleY,
                        acquiredSensorBounds.Y - 0.5f - acquiredClientBounds.X / scaleX);
                    break;
                case SolmetorImageOrientation.Rotate180:
                    /* Upside down, so offsets are flipped and switched. */
                    if (mSensorPositioningMap.ShiftPartialImage)
                    {
                        // After a half turn the sensor's right and bottom edges sit at the
                        // client's left and top, so the shifts measure the gaps to those edges.
                        offsetX =
                            sensorSize.Width
                            - acquiredSensorBounds.Right;
                        offsetY =
                            sensorSize.Height
                            - acquiredSensorBounds.Bottom;
                    }
                    acquiredClientBounds = new RectangleF(
                        Convert.ToInt32((-mImageOffset.Value.X + offsetX)
                            * scale)
                            + mImageDrawingRectangle.Value.X
                            - 0.5f,
                        Convert.ToInt32((-mImageOffset.Value.Y + offsetY)
                            * scale)
                            + mImageDrawingRectangle.Value.Y
                            - 0.5f,
                        scaledImageWidth,
                        scaledImageHeight);
                    acquiredCroppedClientBounds = new RectangleF(
                        Convert.ToInt32((-mImageOffset.Value.X + offsetX)
                            * scale)
                            + mImageDrawingRectangle.Value.X
                            - 0.5f,
                        Convert.ToInt32((-mImageOffset.Value.Y + offsetY)
                            * scale)
                            + mImageDrawingRectangle.Value.Y
                            - 0.5f,
                        scaledCroppedImageWidth,
                        scaledCroppedImageHeight);

                    if (acquiredSensorBounds.Width > 0 &&
                        acquiredSensorBounds.Height > 0 &&
                        acquiredClientBounds.Height > 0 &&
                        acquiredClientBounds.Width > 0)
                    {
                        scaleX = acquiredClientBounds.Width / acquiredSensorBounds.Width;
                        scaleY = acquiredClientBounds.Height / acquiredSensorBounds.Height;
                    }

                    // Maps client (x, y) to sensor ((Right - x) / scaleX + X - 0.5, (Bottom - y) /
                    // scaleY + Y - 0.5), so the client's bottom-right corner lands on the first
                    // acquired pixel's top-left edge.
                    clientSensorTransform = new Matrix(
                        -1f / scaleX, 
                        0, 
                        0, 
                        -1f / scaleY,
                        acquiredSensorBounds.X - 0.5f + acquiredClientBounds.Right / scaleX, 
                        acquiredSensorBounds.Y - 0.5f + acquiredClientBounds.Bottom / scaleY);
                    break;
                case SolmetorImageOrientation.RotateClockwise90:
                    if (mSensorPositioningMap.ShiftPartialImage)
                    {
                        // A clockwise quarter turn sends the sensor's bottom edge to the client's
                        // left and its left edge to the client's top.
                        offsetY = sensorSize.Height - acquiredSensorBounds.Bottom;
                        offsetX = acquiredSensorBounds.X;
                    }
                    acquiredClientBounds = new RectangleF(
                        Convert.ToInt32((-mImageOffset.Value.X + offsetY)
                            * scale)
                            + mImageDrawingRectangle.Value.X
                            - 0.5f,
                        Convert.ToInt32((-mImageOffset.Value.Y + offsetX)
                            * scale)
                            + mImageDrawingRectangle.Value.Y
                            - 0.5f,
                        scaledImageHeight,
                        scaledImageWidth);
                    acquiredCroppedClientBounds = new RectangleF(
                        Convert.ToInt32((-mImageOffset.Value.X + offsetY)
                            * scale)
                            + mImageDrawingRectangle.Value.X
                            - 0.5f,
                        Convert.ToInt32((-mImageOffset.Value.Y + offsetX)
                            * scale)
                            + mImageDrawingRectangle.Value.Y
                            - 0.5f,
                        scaledCroppedImageHeight,
                        scaledCroppedImageWidth);

                    if (acquiredSensorBounds.Width > 0 &&
                        acquiredSensorBounds.Height > 0 &&
                        acquiredClientBounds.Height > 0 &&
                        acquiredClientBounds.Width > 0)
                    {
                        scaleX = acquiredClientBounds.Width / acquiredSensorBounds.Height;
                        scaleY = acquiredClientBounds.Height / acquiredSensorBounds.Width;
                    }

                    // Maps client (x, y) to sensor ((y - Top) / scaleY + X - 0.5, (Right - x) /
                    // scaleX + Y - 0.5), so the client's top-right corner lands on the first
                    // acquired pixel's top-left edge.
                    clientSensorTransform = new Matrix(
                        0,
                        -1f / scaleX,
                        1f / scaleY,
                        0,
                        acquiredSensorBounds.X - 0.5f 
                            - acquiredClientBounds.Y / scaleY, 
                        acquiredSensorBounds.Y - 0.5f 
                            + acquiredClientBounds.Right / scaleX);
                    break;
                default:
                    if (mSensorPositioningMap.ShiftPartialImage)
                    {
                        offsetX = acquiredSensorBounds.X;
                        offsetY = acquiredSensorBounds.Y;
                    }

                    // For example, with the drawing rectangle at (10, 20), image offset (0, 0),
                    // scale 2 and no shift, the origin is (9.5, 19.5), and a 100 by 50 acquisition
                    // gives a 200 by 100 client rectangle.
                    acquiredClientBounds = new RectangleF(
                        Convert.ToInt32((-mImageOffset.Value.X + offsetX)
                            * scale)
                            + mImageDrawingRectangle.Value.X
                            - 0.5f,
                        Convert.ToInt32((-mImageOffset.Value.Y + offsetY)
                            * scale)
                            + mImageDrawingRectangle.Value.Y
                            - 0.5f,
                        scaledImageWidth,
                        scaledImageHeight);
                    acquiredCroppedClientBounds = new RectangleF(
                        Convert.ToInt32((-mImageOffset.Value.X + offsetX)
                            * scale)
                            + mImageDrawingRectangle.Value.X
                            - 0.5f,
                        Convert.ToInt32((-mImageOffset.Value.Y + offsetY)
                            * scale)
                            + mImageDrawingRectangle.Value.Y
                            - 0.5f,
                        scaledCroppedImageWidth,
                        scaledCroppedImageHeight);

                    if (acquiredSensorBounds.Width > 0 &&
                        acquiredSensorBounds.Height > 0 &&
                        acquiredClientBounds.Height > 0 &&
                        acquiredClientBounds.Width > 0)
                    {
                        scaleX = acquiredClientBounds.Width / acquiredSensorBounds.Width;
                        scaleY = acquiredClientBounds.Height / acquiredSensorBounds.Height;
                    }

                    // Maps client (x, y) to sensor ((x - Left) / scaleX + X - 0.5, (y - Top) /
                    // scaleY + Y - 0.5). With Left 9.5, scale 2 and X 100, client x 9.5 gives 99.5
                    // and client x 11.5 gives 100.5, one sensor pixel further.
                    clientSensorTransform = new Matrix(
                        1f / scaleX, 0, 0, 1f / scaleY,
                        acquiredSensorBounds.X - 0.5f - acquiredClientBounds.X / scaleX, 
                        acquiredSensorBounds.Y - 0.5f - acquiredClientBounds.Y / scaleY);
                    break;
            }

            // Matrix.Equals compares the six elements, so a recompute that reproduces the same
            // values leaves the fields and their matrix instances untouched and raises no change.
            if (mAcquiredClientBounds != acquiredClientBounds ||
                mAcquiredCroppedClientBounds != acquiredCroppedClientBounds ||
                !clientSensorTransform.Equals(mClientToSensorTransform))
            {
                mAcquiredCroppedClientBounds = acquiredCroppedClientBounds;
                mAcquiredClientBounds = acquiredClientBounds;

                SolmetorTrace.Ise.CropScale.TraceMessage("ClientSensorTransform = [{0} , {1}; {2}, {3}] [{4}, {5}]",
                      clientSensorTransform.Elements[0],
                      clientSensorTransform.Elements[1],
                      clientSensorTransform.Elements[2],
                      clientSensorTransform.Elements[3],
                      clientSensorTransform.Elements[4],
                      clientSensorTransform.Elements[5]);

                // The replaced instance is disposed because the new matrix takes its field and no
                // other field refers to the old one.
                mClientToSensorTransform.Dispose();
                mClientToSensorTransform = clientSensorTransform;

                // The inverse is built on a clone, so the two fields never share one instance and
                // each can be disposed separately.
                Matrix sensorClientTransform = (Matrix)clientSensorTransform.Clone();
                sensorClientTransform.Invert();

                SolmetorTrace.Ise.CropScale.TraceMessage("SensorClientTransform = [{0} , {1}; {2}, {3}] [{4}, {5}]",
                       sensorClientTransform.Elements[0],
                       sensorClientTransform.Elements[1],
                       sensorClientTransform.Elements[2],
                       sensorClientTransform.Elements[3],
                       sensorClientTransform.Elements[4],
                       sensorClientTransform.Elements[5]);

                mSensorToClientTransform.Dispose();
                mSensorToClientTransform = sensorClientTransform;
                // This is raised only after every field is updated, so listeners that read the
                // properties see a consistent set.
                OnChanged();
            }
            else
            {
                // The freshly built matrix was never stored, so it is disposed here.
                clientSensorTransform.Dispose();
            }
        }

        #endregion
   }
}
