/*
 * Draws a plus sign as a vertical and a horizontal line crossing at a centre point, with both
 * lines mapped into the surface's client coordinates. The size is stored as integer half-widths
 * and half-heights, so odd sizes lose one: a width of 7 is kept as 3 and read back as 6. The class
 * is serializable, and _center is marked OptionalField, so serialized data without it deserializes
 * with the default point. Location moves the centre and calls Invalidate only on change.
 */
using System;
using System.Runtime.Serialization;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.Telvaren.Drawing.Implementation
{
    /// <summary>
    /// TelvarenGraphicCross : A shape that looks like an addition sign.
    /// </summary>
    [Serializable]
    public sealed class TelvarenGraphicCross : TelvarenGraphicBase
    {
        //*****************************
        // Member data
        //*****************************

        [OptionalField]
        private TelvarenVector2F _center;
        
        /// <summary>
        /// Half the horizontal extent, so the arms reach this far to each side of the centre; the
        /// Width setter keeps it at least 1.
        /// </summary>
        private int _halfWidth;

        private int _halfHeight;

        //*****************************
        // Constructors
        //*****************************
        public TelvarenGraphicCross(
            ITelvarenBrush brush,
            ITelvarenPen pen,
            TelvarenVector2F center,
            int height,
            int width)
        : base(brush, pen)
        {
            _center = center;
            // Integer division truncates, so a width of 5 stores 2. No minimum is checked here, so
            // a size of 0 or 1 gives a zero-length arm.
            _halfWidth = width / 2;
            _halfHeight = height / 2;
        }

        #region ICloneable Members
        public override object Clone()
        {
            // Passes height before width to match the constructor and doubles the halves, so an
            // odd original size comes out even in the copy.
            return new TelvarenGraphicCross(Brush, Pen, _center, _halfHeight * 2, _halfWidth * 2);
        }
        #endregion

        public override TelvarenRectangleF GetBoundingBox(ITelvarenSurface surface)
        {
            // Built from the corners, since the last two arguments are the far corner rather than
            // a size. Without a surface it stays in frame coordinates.
            TelvarenRectangleF r = TelvarenRectangleF.FromStartEnd(_center.X - _halfWidth, _center.Y - _halfHeight,
                                                _center.X + _halfWidth, _center.Y + _halfHeight);
            return surface != null ? r.MapLinear(surface.FrameToClientTransform) : r;
        }

        public override void Outline(
            ITelvarenSurface surface,
            ITelvarenPen pen)
        {
            // The shape lines
            TelvarenVector2F p0 = surface.FrameToClientTransform.MapPoint(new TelvarenVector2F(_center.X, _center.Y - _halfHeight));
            TelvarenVector2F p1 = surface.FrameToClientTransform.MapPoint(new TelvarenVector2F(_center.X, _center.Y + _halfHeight));
            TelvarenVector2F p2 = surface.FrameToClientTransform.MapPoint(new TelvarenVector2F(_center.X - _halfWidth, _center.Y));
            TelvarenVector2F p3 = surface.FrameToClientTransform.MapPoint(new TelvarenVector2F(_center.X + _halfWidth, _center.Y));

            TelvarenLineSegment line1 = new TelvarenLineSegment(p0, p1);
            TelvarenLineSegment line2 = new TelvarenLineSegment(p2, p3);

            // The pen is passed on as given, with no null check in this method.
            surface.DrawLines(
                pen,
                line1,
                line2);
        }

        // ITelvarenGraphic
        //---------------------
        public override TelvarenVector2F Location
        {
            get
            { return _center; }

            set
            {
                if (_center != value)
                {
                    _center = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the height of the rectangle. Must be greater than zero.
        /// </summary>
        public int Height
        {
            get
            {
                return _halfHeight * 2;
            }
            set
            {
                // The minimum of 2 keeps each half at least 1; odd values round down, so 5 is read
                // back as 4.
                if (value < 2)
                    throw new ArgumentException("The height cannot be less than 2");
                _halfHeight = value / 2;
            }
        }

        /// <summary>
        /// Gets or sets the width of the rectangle. Must be greater than zero.
        /// </summary>
        public int Width
        {
            get
            {
                return _halfWidth * 2;
            }
            set
            {
                if (value < 2)
                    throw new ArgumentException("The width cannot be less than 2");
                _halfWidth = value / 2;
            }
        }
    }
}
