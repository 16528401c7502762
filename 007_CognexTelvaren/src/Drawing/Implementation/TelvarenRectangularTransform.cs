using System;
using System.Drawing;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.Drawing.Implementation
{
    /// <summary>
    /// This class represents a translation and scaling from one
    /// rectangular coordinate system to another.  
    /// </summary>
    public class TelvarenRectangularTransform
    {
        // the scaling from the buffer to the display
        private readonly float xScale;
        private readonly float yScale;
        /// <summary>
        /// Integer part of each scale, shifted left 16 bits, so the fraction is dropped: a scale of
        /// 2.75 gives 2&lt;&lt;16 = 131072.
        /// </summary>
        private readonly int xScale16;
        private readonly int yScale16;

        // translation from the buffer to the display
        private TelvarenVector2F offset;

        // rectangles that include:
        // 1. The part of the buffer that will be displayed, taking into account offset and scaling
        private readonly TelvarenRectangleF sourceActual;

        // 2. the part of the display device that will displayed by the given buffer, taking into account
        //    decoration, padding, etc and clipping to buffer source bounds
        private readonly TelvarenRectangleF destActual;

        // Same as above, but took as rectangles
        private readonly Rectangle sourceActualRectangle;

        private readonly Rectangle destActualRectangle;
        /// <summary>
        /// Gets the scale factor that represents the horizontal scaling between the
        /// source (buffer) and destination (display device) coordinate systems.
        /// </summary>
        public float XScale
        {
            get { return xScale; }
        }

        /// <summary>
        /// Gets the scale factor that represents the vertical scaling between the
        /// source (buffer) and destination (display device) coordinate systems.
        /// </summary>
        public float YScale
        {
            get { return yScale; }
        }

        public int XScale16
        {
            get { return xScale16; }
        }

        public int YScale16
        {
            get { return yScale16; }
        }

        /// <summary>
        /// Gets the position of the origin of the source (buffer) coordinate system,
        /// expressed in destination (display device) coordinates.
        /// </summary>
        public TelvarenVector2F Offset
        {
            get { return offset; }
        }

        /// <summary>
        /// Gets the intersection of the source buffer's coordinate rectangle with
        /// the actual dest rectangle onto the display device.
        /// </summary>
        public TelvarenRectangleF SourceActual
        {
            get { return sourceActual; }
        }

        /// <summary>
        /// Gets a rectangle containing the intersection of the display
        /// rectangle with the buffer rectangle.
        /// </summary>
        public TelvarenRectangleF DestinationActual
        {
            get { return destActual; }
        }

        /// <summary>
        /// Gets the intersection of the source buffer's coordinate rectangle with
        /// the actual dest rectangle onto the display device.
        /// </summary>
        public Rectangle SourceRectangle
        {
            get { return sourceActualRectangle; }
        }

        /// <summary>
        /// Gets a rectangle containing the intersection of the display
        /// rectangle with the buffer rectangle.
        /// </summary>
        public Rectangle DestinationRectangle
        {
            get { return destActualRectangle; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenRectangularTransform"/> class.
        /// </summary>
        /// <param name="sourceBounds"></param>
        /// <param name="destBounds"></param>
        /// <param name="sourceRect"></param>
        /// <param name="destRect"></param>
        public TelvarenRectangularTransform(TelvarenRectangleF sourceBounds, TelvarenRectangleF destBounds, TelvarenRectangleF sourceRect, TelvarenRectangleF destRect)
        {
            // Scale is source units per destination unit: a 640-wide source shown in 320
            // destination pixels gives 2. A zero-size destination gives infinity or NaN.
            this.xScale = sourceRect.Size.X / destRect.Size.X;
            this.yScale = sourceRect.Size.Y / destRect.Size.Y;
            // Offset is in source units: source X 100, dest X 0, scale 2 gives offset X 200.
            this.offset = new TelvarenVector2F((sourceRect.Location.X - destRect.Location.X) * xScale, (sourceRect.Location.Y - destRect.Location.Y) * yScale);

            // clip the input rectangles to the given source and destination bounds
            TelvarenRectangleF clippedSourceRect = TelvarenRectangleF.Intersect(sourceRect, sourceBounds);
            TelvarenRectangleF clippedDestRect = TelvarenRectangleF.Intersect(destRect, destBounds);

            // compute the rectangle within the dest that will actually be used
            TelvarenRectangleF clippedDestInverseRect = new TelvarenRectangleF((clippedSourceRect.Location.X - offset.X) / xScale,
                                     (clippedSourceRect.Location.Y - offset.Y) / yScale,
                                     clippedSourceRect.Size.X / xScale,
                                     clippedSourceRect.Size.Y / yScale);
            this.destActual = TelvarenRectangleF.Intersect(clippedDestRect, clippedDestInverseRect);

            // compute the rectangle within the source that will actually be used
            this.sourceActual = new TelvarenRectangleF(destActual.Location.X * xScale + offset.X,
                                     destActual.Location.Y * yScale + offset.Y,
                                     this.destActual.Size.X * xScale,
                                     this.destActual.Size.Y * yScale);

            // Round to the nearest pixel
            sourceActualRectangle = new Rectangle(Convert.ToInt32(SourceActual.Location.X),
                                     Convert.ToInt32(SourceActual.Location.Y),
                                     Convert.ToInt32(SourceActual.Size.X),
                                     Convert.ToInt32(SourceActual.Size.Y));

            destActualRectangle = new Rectangle(Convert.ToInt32(DestinationActual.Location.X),
                                Convert.ToInt32(DestinationActual.Location.Y),
                                Convert.ToInt32(DestinationActual.Size.X),
                                Convert.ToInt32(DestinationActual.Size.Y));

            xScale16 = ((int)xScale) << 16;
            yScale16 = ((int)yScale) << 16;
        }

        public Point sourcePointFromDestination(Point dest)
        {
            // dest*scale + offset; with scale 2 and offset 200, dest 10 maps to source 220.
            return new Point(
                Convert.ToInt32(dest.X * this.XScale + offset.X),
                Convert.ToInt32(dest.Y * this.YScale + offset.Y));
        }

        public TelvarenVector2F sourcePointFromDestination(TelvarenVector2F dest)
        {
            return new TelvarenVector2F(
                dest.X * this.XScale + offset.X,
                dest.Y * this.YScale + offset.Y);
        }

        public Point destinationPointFromSource(Point source)
        {
            // (source - offset)/scale.
            return new Point(
                Convert.ToInt32((source.X - offset.X) / XScale),
                Convert.ToInt32((source.Y - offset.Y) / YScale));
        }

        public TelvarenVector2F destinationPointFromSource(TelvarenVector2F source)
        {
            return new TelvarenVector2F(
                (source.X - offset.X) / XScale,
                (source.Y - offset.Y) / YScale);
        }
    }
}
