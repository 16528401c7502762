/*
 * Draws a data plot inside a rectangle kept in frame coordinates. Each value in the data array is
 * scaled by the box width to give an x position, and successive values advance along Y in equal
 * steps. The points are joined into a polyline that starts at the box's right edge. Outline draws
 * that polyline and the box edge, GetBoundingBox maps the box to client space, and changing
 * Location or Data calls Invalidate.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Drawing;

namespace Cognex.Telvaren.Drawing.Implementation
{
    [Serializable]
    public sealed class TelvarenGraphicGraph : TelvarenGraphicBase
    {
        /// <summary>
        /// OptionalField lets serialized data that lacks the box still deserialize, leaving the
        /// field at its default.
        /// </summary>
        [OptionalField]
        private TelvarenRectangleF _box;
        private float[] _dataPoints;

        public TelvarenGraphicGraph(ITelvarenBrush brush, ITelvarenPen pen, TelvarenRectangleF outline, float[] dataPoints)
            : base(brush, pen)
        {
            _box = outline;
            _dataPoints = dataPoints;
        }


        public override TelvarenRectangleF GetBoundingBox(ITelvarenSurface surface)
        {
            return _box.MapLinear(surface.FrameToClientTransform);
        }

        public override void Outline(ITelvarenSurface surface, ITelvarenPen pen)
        {
            List<TelvarenLineSegment> line_segments = new List<TelvarenLineSegment>();
            // Each data point gets an equal slice of the box. With SizeY 100 and 4 points, the
            // step is 25. The Data setter rejects an empty array, but the constructor does not
            // check.
            float dy = _box.SizeY / _dataPoints.Length;
            float curr_y = _box.Y;
            // The polyline begins at the right edge at the box's starting Y, so the first segment
            // runs from there to the first data point.
            TelvarenVector2F prev_pt = new TelvarenVector2F(_box.X+_box.SizeX,curr_y);

            foreach (float x in _dataPoints)
            {
                float tx = x;
                curr_y += dy;
                // A value is multiplied by the box width and added to its left X: with X 10, SizeX
                // 200 and a value 0.5, the point lands at x 110.
                TelvarenVector2F next_pt = new TelvarenVector2F(_box.X + tx * _box.SizeX, curr_y);
                line_segments.Add(new TelvarenLineSegment(prev_pt, next_pt));
                prev_pt = next_pt;
            }
            TelvarenLineSegment[] line_segment_array = line_segments.ToArray();
            surface.DrawLines(pen, line_segment_array);
            surface.DrawRectangle(pen, _box.MapLinear(surface.FrameToClientTransform));
        }

        public override TelvarenVector2F Location
        {
            get
            {
                return _box.Center;
            }
            set
            {
                TelvarenVector2F delta = value - _box.Center;
                // Moves the box so its center equals the new value and keeps its size; a zero
                // shift skips Invalidate.
                if (delta.X != 0 || delta.Y != 0)
                {
                    _box.X += delta.X;
                    _box.Y += delta.Y;
                    Invalidate();
                }
            }
        }

        public float[] Data
        {
            get { return _dataPoints; }
            set
            {
                // An empty array is rejected with an exception before anything is stored or
                // invalidated.
                if (value.Length == 0)
                {
                    throw new ArgumentNullException("Data");
                }
                _dataPoints = value;
                Invalidate();
            }
        }

        public TelvarenRectangleF BoundingBox
        {
            get { return _box; }
            set { _box = value; }
        }
    }
}
