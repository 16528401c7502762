/*
 * Draws a flex region with hatched bands along its width, each band set by a start and a width
 * measured along that width, and lets the user drag or type those bands through editing handles.
 * Draw first refreshes the hatch and key-color brushes and rebuilds the band graphics from the
 * definitions. It then renders each band's hatch into an offscreen indexed image, composites it
 * with the key color left out, and finally draws the whole region's polygon, centerline and
 * labels. The definitions list is the shared state: the property setter, the handle edits and the
 * clone all write it, and each write calls Invalidate so the next Draw shows it. Each definition
 * gets three handles, for its start, its end and its whole position, which convert between screen
 * points and distances along the width.
 */
using System;
using System.Collections.Generic;
using Cognex.Telvaren.Core;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Geometry.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Drawing.Implementation
{
    /// <summary>
    /// Describes a flex region graphic whose subregions are drawn with a
    /// hatch fill.
    /// </summary>
    /// <remarks>
    /// Use the <see cref="MaskSubregionDefs"/> property to define which
    /// subregions should contain hatch fill, as opposed to paint fill. 
    /// Use the <see cref="HatchColor"/> property to define the color of the
    /// hatch added to these subregions.
    /// </remarks>
    [TelvarenSerializable]
    public class TelvarenGraphicMaskedFlexRegion : TelvarenGraphicFlexRegion
    {
        /// <summary>
        /// Only the hatch color is kept here; the hatch and key-color brushes are built lazily by
        /// UpdateHatch on the first draw.
        /// </summary>
        public TelvarenGraphicMaskedFlexRegion(ITelvarenBrush brush, ITelvarenPen pen, TelvarenFlexRegion shape, TelvarenColor hatchColor, DrawAxis drawAxis)
            : base(brush, pen, shape, true, drawAxis)
        {
            _hatchColor = hatchColor;
        }

        /// <summary>
        /// Leaves the hatch color at its default and the definitions list empty.
        /// </summary>
        TelvarenGraphicMaskedFlexRegion()
        {
        }

        /// <summary>
        /// The clone takes the constructor arguments and a copy of the subregion definitions.
        /// </summary>
        public override object Clone()
        {
            // The clone is given the current brush, pen, shape, hatch color and axis; cached band
            // graphics and brushes are not carried over and are rebuilt on its first draw.
            var clone = new TelvarenGraphicMaskedFlexRegion(Brush, Pen, Shape, HatchColor, DrawAxis);
            // The definitions go into a new list, and since they are structs each element is a
            // value copy, so later edits on either graphic leave the other alone.
            clone._maskSubregionDefs = new List<MaskSubregionDef>(_maskSubregionDefs);
            return clone;
        }

        /// <summary>
        /// Pattern brush holding the cross hatch image; recreated together with the key-color brush
        /// in UpdateHatch.
        /// </summary>
        private ITelvarenPatternBrush _hatchBrush;
        private TelvarenColor _hatchColor;
        /// <summary>
        /// Solid brush in the key color, used to clear each offscreen band image; null means
        /// UpdateHatch must rebuild both brushes.
        /// </summary>
        private ITelvarenBrush _transparentBrush;
        private List<MaskSubregionDef> _maskSubregionDefs = new List<MaskSubregionDef>();

        /// <summary>
        /// Band graphics cached by index, parallel to the definitions; GetMaskSubregions reuses
        /// entries and only empties the list when the count changes.
        /// </summary>
        private readonly List<TelvarenGraphicFlexRegion> _maskSubregions = new List<TelvarenGraphicFlexRegion>();

        /// <summary>
        /// Initial key color; UpdateHatch replaces it with one derived from the pen color before
        /// any band is drawn.
        /// </summary>
        private TelvarenColor _transparentColor = TelvarenColors.Magenta;

        public MaskSubregionDef[] MaskSubregionDefs
        {
            // Returns a copy, so changing an element of the result has no effect; assign a whole
            // array or go through UpdateSubregion.
            get => _maskSubregionDefs.ToArray();
            set
            {
                // A null array makes the list constructor throw. Clearing the cached graphics
                // makes GetMaskSubregions build fresh ones for the new definitions.
                _maskSubregionDefs = new List<MaskSubregionDef>(value);
                _maskSubregions.Clear();
                Invalidate();
            }
        }

        public TelvarenColor HatchColor
        {
            get => _hatchColor;
            set
            {
                if (_hatchColor != value)
                {
                    _hatchColor = value;
                    // Disposing and clearing the key-color brush is what makes UpdateHatch rebuild
                    // the hatch brush too, since otherwise it rebuilds only when the pen color
                    // changes.
                    _transparentBrush?.Dispose();
                    _transparentBrush = null;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// An empty hatch color means the hatch follows the pen color.
        /// </summary>
        public TelvarenColor ActiveHatchColor => _hatchColor == TelvarenColors.Empty ? Pen.Color : _hatchColor;

        public override void Draw(ITelvarenSurface surface)
        {
            TelvarenFlexRegionDimensions dims = GetDimensions();

            // Must run before the loop, which uses both brushes built here.
            UpdateHatch();

            GetMaskSubregions();

            foreach (TelvarenGraphicFlexRegion subregion in _maskSubregions)
            {
                // Bounds are normalized and rounded up to whole pixels, then limited to the clip
                // area so the offscreen image is no larger than the part that can show.
                TelvarenRectangleF bounds = subregion.GetBoundingBox(surface).Normalize();
                TelvarenRectangle roundedBounds = bounds.Ceiling();

                TelvarenRectangle clippedBounds = TelvarenRectangleF.Intersect(roundedBounds, surface.ClipBounds).Ceiling();

                if (!clippedBounds.IsZeroSize)
                {
                    // An 8-bit indexed image sized to the visible part of the band receives the
                    // hatch, which is then composited onto the surface.
                    using (ITelvarenImage subregionImage = new TelvarenImage(clippedBounds.Size, TelvarenPixelFormat.Format8bppIndexed, null, false))
                    {
                        using (ITelvarenSurface subregionSurface = TelvarenDrawing.CreateSurface(subregionImage))
                        {
                            // The surface transform must be linear or the cast throws. Subtracting
                            // the clipped origin shifts frame coordinates so the band lands at the
                            // image's top-left corner instead of at its place on the surface.
                            TelvarenTransform2DLinear surfaceTransform = new TelvarenTransform2DLinear((TelvarenTransform2DLinear)surface.FrameToClientTransform);
                            surfaceTransform.Offset -= clippedBounds.Location;
                            subregionSurface.FrameToClientTransform = surfaceTransform;

                            // Clearing with the key color first means every pixel outside the
                            // hatch lines is dropped when the image is composited below.
                            subregionSurface.FillRectangle(_transparentBrush, subregionImage.Bounds);
                            subregion.Fill(subregionSurface, _hatchBrush);
                        }

                        // Pixels matching the key color are left out, so only the hatch lines
                        // appear over what is already on the surface.
                        surface.DrawImageTransparent(subregionImage, clippedBounds, subregionImage.Bounds, _transparentColor);
                    }

                    // Bands wholly outside the clip area skip both the hatch and this outline.
                    subregion.Outline(surface, Pen);
                }
            }

            if (CenterLinePen != null)
            {
                surface.DrawPolyline(CenterLinePen, surface.FrameToClientTransform, dims.ToCenterline(0.5F));
            }

            // The region's own polygon, centerline and labels are drawn after all bands.
            surface.DrawPolygon(Brush, Pen, surface.FrameToClientTransform, dims.ToPolygon(0.5F));

            DrawRegionLabel(surface, DrawAxisLabels(surface, AxisPointToQuater));
        }


        public TelvarenGraphicFlexRegion[] GetMaskSubregions()
        {
            // When the number of definitions changes the cache is emptied and refilled; otherwise
            // each cached graphic keeps its object and only gets a new shape.
            int maskCount = _maskSubregionDefs.Count;

            if (_maskSubregions.Count != maskCount)
            {
                _maskSubregions.Clear();
            }

            float curve = Shape.Curve;
            float angleRad = Shape.Angle;
            // Band geometry is interpolated between the region's start angle and its end angle,
            // which is the start angle plus the curve.
            float endAngleRad = angleRad + curve;
            float width = Shape.Size.X;
            float height = Shape.Size.Y;
            float location = 0.0F;

            TelvarenFlexRegionDimensions dims = GetDimensions();
            TelvarenVector2F arcCenter = dims.OuterArc.Center;
            float arcRadius = dims.OuterArc.Radius;

            // With zero or negative width no bands are built, leaving the cache empty or as it
            // was.
            if (width > 0)
            {
                for (int i = 0; i < maskCount; i++)
                {
                    MaskSubregionDef maskDef = MaskSubregionDefs[i];
                    // Each band is clamped to start no earlier than the previous band's end and to
                    // stay within the width, so bands never overlap or run past the end. For width
                    // 100 and definitions (10, 20), (25, 30), (120, 5), the bands become 10 to 30,
                    // 30 to 55, and a zero-width band at 100.
                    float thisRegionStart = Math.Min(Math.Max(location, maskDef.Start), width);
                    float thisRegionEnd = Math.Min(Math.Max(thisRegionStart, maskDef.End), width);

                    location = thisRegionEnd;

                    TelvarenFlexRegion shape = new TelvarenFlexRegion(
                        TelvarenVector2F.Empty,
                        new TelvarenVector2F(
                            thisRegionEnd - thisRegionStart,
                            height),
                        angleRad,
                        0
                        );

                    // Fraction of the width at which the band starts, used to place it; a band
                    // starting at 30 of 100 gives 0.3.
                    float mult = thisRegionStart / width;

                    if (dims.IsCurved)
                    {
                        // The band's angle is the region angle interpolated by that fraction. It
                        // is treated as degrees and converted to radians just below for the sine
                        // and cosine that place the band's location on the outer arc.
                        double newAngle = TelvarenMath.NormalizeAngle((1 - mult) * angleRad + mult * endAngleRad);

                        shape.Angle = (float)newAngle;

                        newAngle *= Math.PI / 180.0;

                        shape.Location =
                            arcCenter -
                            new TelvarenVector2F((float)Math.Sin(newAngle) * arcRadius,
                                (float)Math.Cos(newAngle) * arcRadius);

                        // The band's curve is its share of the total curve, so a 25-wide band of a
                        // 100-wide region curving by 80 curves by 20.
                        shape.Curve = ((thisRegionEnd - thisRegionStart) / width) * curve;
                    }
                    else
                    {
                        // Straight regions place the band on the line between the first two corner
                        // points: 70 percent of the first plus 30 percent of the second for a
                        // fraction of 0.3.
                        shape.Location = dims.CornerPoints[0] * (1 - mult) + dims.CornerPoints[1] * mult;
                    }

                    if (i < _maskSubregions.Count)
                    {
                        _maskSubregions[i].Shape = shape;
                    }
                    else
                    {
                        // New band graphics get no brush of their own; Draw fills them with the
                        // hatch brush and outlines them with the pen.
                        _maskSubregions.Add(new TelvarenGraphicFlexRegion(null, Pen, shape, DrawAxis));
                    }
                }
            }

            return _maskSubregions.ToArray();
        }

        protected void UpdateHatch()
        {
            // The key color depends only on the pen color, not on the hatch color.
            TelvarenColor hatchColor = Pen.Color;
            // Each channel of the pen color is XORed with the same nonzero constant, so every
            // channel of the key color differs from the pen color's.
            TelvarenColor transparentColor = new TelvarenColor((byte)(hatchColor.R ^ 72), (byte)(hatchColor.G ^ 72), (byte)(hatchColor.B ^ 72));

            // Both brushes are rebuilt only when the key brush was cleared, as the hatch color
            // setter does, or when a pen color change alters the key color.
            if (_transparentBrush == null || _transparentColor != transparentColor)
            {
                _transparentBrush?.Dispose();

                _transparentColor = transparentColor;
                _transparentBrush = TelvarenBrush.Get(_transparentColor);

                _hatchBrush?.Dispose();

                // Cross hatch lines in the active hatch color on a key-color background, so the
                // background drops out when composited in Draw.
                ITelvarenImage hatchImage = TelvarenDrawing.GetHatchImage(TelvarenHatchStyle.Cross, ActiveHatchColor, _transparentColor);

                _hatchBrush = TelvarenBrush.Get(hatchImage);
            }
        }

        internal void UpdateSubregion(int index, MaskSubregionDef newDef)
        {
            // An index at or past the end is ignored; a negative index makes the list indexer
            // throw.
            if (index < _maskSubregionDefs.Count)
            {
                _maskSubregionDefs[index] = newDef;
                Invalidate();
            }
        }

        protected override ITelvarenEditableGraphicHandle[] CreateHandles()
        {
            List<ITelvarenEditableGraphicHandle> handles =
                new List<ITelvarenEditableGraphicHandle>(base.CreateHandles());

            // Band handles are added only when modification is allowed; the base handles come
            // first in either case.
            if (CanEdit(TelvarenGraphicChangeMode.Modify))
            {
                for (int i = 0; i < _maskSubregionDefs.Count; i++)
                {
                    // Three handles per band: this one moves the start only, the next moves the
                    // whole band, and the last moves the end only, as set by the two trailing
                    // flags.
                    handles.Add(new AdjustSubregionHandle(Strings.Resize, TelvarenGraphicChangeMode.Resize,
                        TelvarenCardinalDirections.EastOrWest, this, i, true, false));

                    handles.Add(new AdjustSubregionHandle(Strings.Move, TelvarenGraphicChangeMode.Move,
                        TelvarenCardinalDirections.EastOrWest, this, i, true, true));

                    handles.Add(new AdjustSubregionHandle(Strings.Resize, TelvarenGraphicChangeMode.Resize,
                        TelvarenCardinalDirections.EastOrWest, this, i, false, true));
                }
            }

            return handles.ToArray();
        }

        /// <summary>
        /// Handle that edits one band definition by index. The two flags choose the mode: start
        /// only, end only, or both for moving the band with its width kept.
        /// </summary>
        internal class AdjustSubregionHandle : TelvarenEditableGraphicHandle
        {
            private readonly TelvarenGraphicMaskedFlexRegion _graphic;
            private readonly int _index;
            /// <summary>
            /// Clamp range for the dragged value, in distance along the region width, set by
            /// BeginDrag and reset by EndDrag; both zero is read by Nudge as no usable range.
            /// </summary>
            private float _minimum;
            private float _maximum;
            private readonly bool _movesStart;
            private readonly bool _movesEnd;
            /// <summary>
            /// Definition and region dimensions captured when the drag starts; every DragTo works
            /// from these, so moves are not cumulative.
            /// </summary>
            private MaskSubregionDef _originalSubregion;
            private TelvarenFlexRegionDimensions _originalDimensions;

            public AdjustSubregionHandle(string displayName, TelvarenGraphicChangeMode changeMode,
                TelvarenCardinalDirections nudgeDirections, TelvarenGraphicMaskedFlexRegion graphic, int index, bool movesStart, bool movesEnd)
                : base(displayName, changeMode, nudgeDirections, null, null)
            {
                _graphic = graphic;
                _index = index;
                _movesStart = movesStart;
                _movesEnd = movesEnd;
            }

            public override void BeginDrag(TelvarenVector2F location)
            {
                MaskSubregionDef[] subRegions = _graphic.MaskSubregionDefs;
                int count = subRegions.Length;

                if (subRegions == null || _index >= count)
                {
                    return;
                }

                MaskSubregionDef defaultSubregion = subRegions[_index];

                float width = _graphic.Shape.Size.X;

                // A band reaching past the region width is trimmed so its end equals the width,
                // and the change is written back. Count is then cut so this band counts as the
                // last, making the region width its right limit.
                if (defaultSubregion.End > width)
                {
                    defaultSubregion.Width = width - defaultSubregion.Start;

                    _graphic.UpdateSubregion(_index, defaultSubregion);

                    count = _index + 1;

                    OnHandleMoved();
                }


                // Start handle: the start may range from the previous band's end, or 0, up to its
                // own end, capped at the width.
                if (_movesEnd == false)
                {
                    _minimum = _index == 0 ? 0 : subRegions[_index - 1].End;
                    _maximum = Math.Min(width, defaultSubregion.End);
                }
                else if (_movesStart == false)
                {
                    // End handle: the end may range from its own start up to the next band's
                    // start, or the width for the last band.
                    _minimum = defaultSubregion.Start;
                    _maximum = _index > count - 2 ? width : subRegions[_index + 1].Start;
                }
                else
                {
                    // Move handle: the center is kept at least half the band width from each
                    // neighbour. With a previous end at 10, a next start at 60 and a width of 20,
                    // the center may range from 20 to 50.
                    float centerDifference = defaultSubregion.Width / 2;
                    _minimum = (_index == 0 ? 0 : subRegions[_index - 1].End) + centerDifference;
                    _maximum = (_index > count - 2 ? width : subRegions[_index + 1].Start) - centerDifference;
                }

                // When the band is wider than the gap, the range collapses to zero and the drag is
                // not started.
                if (_minimum - _maximum > 0)
                {
                    _minimum = _maximum = 0;
                    return;
                }

                _originalSubregion = defaultSubregion;

                _originalDimensions = _graphic.GetDimensions();

                base.BeginDrag(location);
            }

            public override void DragTo(TelvarenVector2F location)
            {
                // The pointer is turned into a clamped distance along the width using the
                // dimensions captured at drag start.
                float dist = GetCenterlineDistance(location, _originalDimensions);

                MaskSubregionDef newSubregion = _originalSubregion;

                if (_movesEnd == false)
                {
                    // Keeps the end fixed: start 10 and width 20 dragged to 15 give start 15 and
                    // width 15, so the end stays at 30.
                    newSubregion.Start = dist;
                    newSubregion.Width += _originalSubregion.Start - dist;
                }
                else if (_movesStart == false)
                {
                    // Keeps the start fixed and puts the end at the dragged distance.
                    newSubregion.Width = dist - newSubregion.Start;
                }
                else
                {
                    // Keeps the width and centers the band on the dragged distance.
                    newSubregion.Start = dist - newSubregion.Width / 2;
                }

                _graphic.UpdateSubregion(_index, newSubregion);

                OnHandleMoved();
            }

            public override TelvarenVector2F Location
            {
                get
                {
                    // Unlike a drag, the handle position uses the current dimensions.
                    TelvarenFlexRegionDimensions dims = _graphic.GetDimensions();

                    try
                    {
                        MaskSubregionDef currentSubregion =
                            _graphic._maskSubregionDefs[_index];

                        float width = _graphic.Shape.Size.X;

                        // A band starting past the region width has no handle on screen.
                        if (currentSubregion.Start > width)
                        {
                            return TelvarenVector2F.Invalid;
                        }

                        // The start handle sits at the start; the end and move handles sit at the
                        // end or the center, capped at the width.
                        float start = _movesEnd == false
                            ? currentSubregion.Start
                            : (_movesStart == false ? Math.Min(currentSubregion.End, width) : Math.Min(currentSubregion.Center, width));

                        return GetHandleLocation(start, dims);
                    }
                    catch
                    {
                        // Any failure, such as an index left over after definitions were removed,
                        // hides the handle instead of throwing.
                        return TelvarenVector2F.Invalid;
                    }
                }
            }

            public override void EndDrag()
            {
                base.EndDrag();

                // Resetting the range to zero marks that no drag is active.
                _originalSubregion = new MaskSubregionDef(0, 0);
                _minimum = _maximum = 0;
            }

            public override void Nudge(float distance, TelvarenCardinalDirections direction)
            {
                try
                {
                    // Starting a drag at the current position computes the clamp range and
                    // captures the original definition and dimensions.
                    BeginDrag(Location);

                    if (_minimum == 0 && _maximum == 0)
                    {
                        return;
                    }

                    MaskSubregionDef oldSize = _originalSubregion;

                    float offset = _movesEnd == false
                        ? oldSize.Start
                        : (_movesStart == false ? oldSize.End : oldSize.Center);

                    // For end and move handles the distance is used as given; for the start handle
                    // its sign is flipped. Directions other than east or west leave the value
                    // unchanged.
                    float xDist = _movesEnd ? distance : -distance;

                    float value;

                    switch (direction)
                    {
                        case TelvarenCardinalDirections.East:
                            value = offset + xDist;
                            break;
                        case TelvarenCardinalDirections.West:
                            value = offset - xDist;
                            break;
                        default:
                            value = offset;
                            break;
                    }

                    // The new distance becomes a screen point through the captured dimensions and
                    // then goes through DragTo, which maps it back and clamps it to the range.
                    DragTo(GetHandleLocation(value, _originalDimensions));

                    EndDrag();
                }
                catch
                {
                }
            }

            /// <summary>
            /// Returns one editable number for the handle's mode, or null without a graphic and an
            /// empty array when the index is out of range.
            /// </summary>
            public override ITelvarenEditableNumber[] GetParameters()
            {
                if (_graphic == null)
                {
                    return null;
                }

                float min;
                float max;
                float value;

                MaskSubregionDef[] subRegions = _graphic.MaskSubregionDefs;
                int count = subRegions.Length;

                if (_index >= count)
                {
                    return new ITelvarenEditableNumber[0];
                }

                float width = _graphic.Shape.Size.X;

                if (_movesEnd == false)
                {
                    // For the start handle the value is the width, which may grow until the start
                    // meets the previous band's end while the end stays put.
                    value = subRegions[_index].Width;
                    min = 0;
                    max = subRegions[_index].End - (_index == 0 ? 0 : subRegions[_index - 1].End);
                }
                else if (_movesStart == false)
                {
                    // For the end handle the value is the width, limited by the next band's start
                    // or the region width.
                    value = subRegions[_index].Width;
                    min = 0;
                    max = (_index > count - 2 ? width : subRegions[_index + 1].Start) -
                          subRegions[_index].Start;
                }
                else
                {
                    // For the move handle the value is the center, with the same range that
                    // BeginDrag uses for moving.
                    value = subRegions[_index].Center;
                    float centerDifference = subRegions[_index].Width / 2;
                    min = (_index == 0 ? 0 : subRegions[_index - 1].End) + centerDifference;
                    max = (_index > count - 2 ? _graphic.Shape.Size.X : subRegions[_index + 1].Start) -
                          centerDifference;
                }

                // The move handle is labelled with X and the others with width, and the value is
                // shown with one decimal.
                return new[]
                {
                    new TelvarenEditableNumber(null,
                        value, value, (_movesStart && _movesEnd ? Strings.X : Strings.Width) + "{0:F1}", min,
                        max, .1, 1
                    )
                };
            }

            /// <summary>
            /// The index argument is not used; the handle's own band is edited, with the value
            /// rounded to one decimal.
            /// </summary>
            public override void SetParameter(int index, double value)
            {
                try
                {
                    float val = (float)Math.Round(value, 1);

                    float width = _graphic.Shape.Size.X;

                    MaskSubregionDef originalSubregion = _graphic.MaskSubregionDefs[_index];

                    if (_movesEnd == false)
                    {
                        // The start handle's value is a width with the end held fixed: start 10,
                        // width 20 and value 25 give start 5 and width 25, still ending at 30.
                        originalSubregion.Start -= val - originalSubregion.Width;
                        originalSubregion.Width = val;
                    }
                    else if (_movesStart == false)
                    {
                        originalSubregion.Width = val;
                    }
                    else
                    {
                        // Shifts the band so its center equals the value: center 20 and value 30
                        // move the start by 10.
                        originalSubregion.Start += val - originalSubregion.Center;
                    }


                    _graphic.UpdateSubregion(_index, originalSubregion);

                    OnHandleMoved();
                }
                catch
                {
                }
            }

            /// <summary>
            /// Maps a pointer location, plus the offset between pointer and handle, to a distance
            /// along the region width, clamped to the current drag range.
            /// </summary>
            protected float GetCenterlineDistance(TelvarenVector2F location, TelvarenFlexRegionDimensions dims)
            {
                float width = _graphic.Shape.Size.X;
                // Zero or negative width gives 0.
                if (width <= 0)
                {
                    return 0;
                }

                float dist;

                if (dims.IsCurved)
                {
                    TelvarenVector2F arcCenter = dims.OuterArc.Center;
                    float curve = _graphic.Shape.Curve;
                    float absCurve = Math.Abs(curve);

                    // Angle around the arc center from the first corner to the pointer;
                    // multiplying by the curve's sign makes it grow in the direction the region
                    // sweeps.
                    double ang = TelvarenMath.PointToPointAngle(arcCenter, location + MouseToHandleOffset) -
                                 TelvarenMath.PointToPointAngle(arcCenter, dims.CornerPoints[0]);

                    ang = TelvarenMath.NormalizeAngle(ang * Math.Sign(curve));

                    if (absCurve <= 0)
                    {
                        dist = 0;
                    }
                    else if (ang <= absCurve)
                    {
                        // Inside the sweep, the distance is the angle's share of the sweep times
                        // the width: with a 90 degree curve, a 45 degree angle and width 200, the
                        // result is 100.
                        dist = (float)(ang / absCurve * width);
                    }
                    else
                    {
                        // Beyond the sweep, 180 plus half the curve is the middle of the rest of
                        // the circle when angles run over 360 degrees, so the pointer snaps to
                        // whichever end is nearer.
                        dist = ang < (absCurve / 2) + 180 ? width : 0;
                    }
                }
                else
                {
                    TelvarenVector2F ux = dims.GetUx(0F);

                    TelvarenVector2F relative = location + MouseToHandleOffset - dims.CornerPoints[0];

                    // Straight regions project the pointer's offset from the first corner onto the
                    // region's x direction.
                    dist = ux.X * relative.X + ux.Y * relative.Y;
                }

                // Outside a drag both bounds are zero, so the result is then 0.
                return Math.Max(Math.Min(dist, _maximum), _minimum);
            }

            /// <summary>
            /// Works the other way from GetCenterlineDistance: turns a distance along the width
            /// into a screen point for drawing or dragging the handle.
            /// </summary>
            protected TelvarenVector2F GetHandleLocation(float centerlineDistance, TelvarenFlexRegionDimensions dims)
            {
                float width = _graphic.Shape.Size.X;

                // Base point one third of the way from the first corner to the fourth, returned as
                // is when the width is not positive.
                TelvarenVector2F location = (dims.CornerPoints[0] * 2F + dims.CornerPoints[3]) / 3F;

                if (width <= 0)
                {
                    return location;
                }

                if (dims.IsCurved)
                {
                    TelvarenVector2F arcCenter = dims.OuterArc.Center;
                    float curve = _graphic.Shape.Curve;
                    // The distance is turned into an angle using the mean of the two arc radii,
                    // while the handle itself is drawn one third of the way between them, toward
                    // the inner arc for a non-negative curve and toward the outer arc otherwise.
                    float averageRadius = Math.Abs(dims.OuterArc.Radius + dims.InnerArc.Radius) / 2;
                    float handleRadius = curve >= 0
                        ? Math.Abs(dims.OuterArc.Radius + dims.InnerArc.Radius * 2) / 3
                        : Math.Abs(dims.OuterArc.Radius * 2 + dims.InnerArc.Radius) / 3;

                    if (averageRadius <= 0)
                    {
                        return dims.CornerPoints[0];
                    }

                    // Arc length over radius gives radians, then converted to degrees; a distance
                    // of 50 on a mean radius of 100 gives about 28.6 degrees.
                    double angle = Math.Sign(curve) * centerlineDistance / averageRadius * 180D / Math.PI;

                    double ang = -TelvarenMath.PointToPointAngle(arcCenter, dims.CornerPoints[0]);
                    // The sweep is subtracted from the first corner's negated angle, and the
                    // result is converted back to radians for the cosine and sine.
                    ang = (TelvarenMath.NormalizeAngle(ang - angle) * Math.PI) / 180;

                    return arcCenter +
                           new TelvarenVector2F((float)Math.Cos(ang), (float)Math.Sin(ang)) * handleRadius;
                }
                else
                {
                    TelvarenVector2F ux = dims.GetUx(0F);
                    // Straight regions move from the base point along the x direction by the
                    // distance.
                    return location + ux * centerlineDistance;
                }
            }
        }

        /// <summary>
        /// Value type, so a copy read from the property or held by a handle must be written back
        /// with UpdateSubregion to take effect. Start and width are distances along the region
        /// width.
        /// </summary>
        public struct MaskSubregionDef
        {
            public float Start;
            public float Width;

            public MaskSubregionDef(float start, float width)
            {
                Start = start;
                Width = width;
            }

            public float End => Start + Width;

            public float Center => Start + Width / 2;
        }
    }
}
