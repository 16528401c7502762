/*
 * Draws a mask built from a list of subgraphics, each marked as additive or subtractive, as a
 * hatched region over a surface. Add keeps the subgraphic collection and the additive flags in
 * step by index. Draw renders the mask into an off-screen image clipped to the visible area and
 * tiles a hatch pattern over it. FillMask then paints each subgraphic in the transparent or the
 * hatch colour, and the image is composited onto the surface with that transparent colour keyed
 * out. The rotation members cache start positions between StartRotation and FinishRotation, and a
 * drag on the mask edit handle raises EditSubgraphics.
 */
using System;
using System.Collections.Generic;

using Cognex.Telvaren.Data;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Geometry.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;

namespace Cognex.Telvaren.Drawing.Implementation
{
    public class TelvarenGraphicMask : TelvarenGraphicAxis, ITelvarenRotatableGraphic
    {
        /// <summary>
        /// Holds the subgraphics and provides this mask's location, bounding box and outlines.
        /// </summary>
        private readonly TelvarenGraphicCollection _subgraphics;
        /// <summary>
        /// Parallel to the subgraphics: entry i says whether subgraphic i adds to the mask (true)
        /// or cuts it away (false).
        /// </summary>
        private readonly List<bool> _additive = new List<bool>();
        private ITelvarenImage _hatchImage;
        private TelvarenColor _hatchColor;
        /// <summary>
        /// Starts as magenta until UpdateHatch derives it from the pen colour; Draw keys this
        /// colour out when compositing the mask image.
        /// </summary>
        private TelvarenColor _transparentColor = TelvarenColors.Magenta;
        /// <summary>
        /// Cached brush of _transparentColor; it is disposed and nulled whenever the colour it
        /// depends on changes, so UpdateHatch rebuilds it.
        /// </summary>
        private ITelvarenBrush _transparentBrush;

        public TelvarenGraphicMask(ITelvarenBrush brush, ITelvarenPen pen, TelvarenColor hatchColor, DrawAxis drawAxis)
            : base(brush, pen, drawAxis)
        {
            _hatchColor = hatchColor;
            _subgraphics = new TelvarenGraphicCollection(brush, pen);
        }

        public event EditSubgraphicsEventHandler
            EditSubgraphics;

        public override object Clone()
        {
            TelvarenGraphicMask graphic = new TelvarenGraphicMask(Brush, Pen, HatchColor, DrawAxis);
            // The additive flag for each copied subgraphic is read by the same index from
            // _additive.
            ITelvarenGraphic[] subGraphics = ((ITelvarenGraphicCollection)(this)).Graphics;
            for (int subIndex = 0; subIndex < subGraphics.Length; subIndex++)
            {
                ITelvarenGraphic subGraph = subGraphics[subIndex];
                try
                {
                    graphic.Add(((ICloneable)(subGraph)).Clone() as ITelvarenGraphic, _additive[subIndex]);
                }
                catch
                {
                    // A subgraphic that fails to clone is traced and left out, so the copy can
                    // hold fewer subgraphics than the source.
                    TelvarenTrace.TraceError("Unable to clone a graphic: " + subGraph.ToString());
                }
            }
            return graphic;
        }

        #region ITelvarenRotatableGraphic Members

        private TelvarenVector2F _startingLocation;
        /// <summary>
        /// Bounding-box centres of the subgraphics captured by StartRotation, so each RotateBy
        /// works from the starting pose rather than from the last rotated one.
        /// </summary>
        private TelvarenVector2F[] _startingSubgraphicLocation;
        private float _angle;

        void ITelvarenRotatableGraphic.StartRotation()
        {
            ITelvarenGraphic[] subGraphics = ((ITelvarenGraphicCollection)(_subgraphics)).Graphics;
            int count = subGraphics.Length;
            // The cache is rebuilt when subgraphics have been added since it was last sized,
            // keeping indexes aligned with the collection.
            if ((_startingSubgraphicLocation == null) || (_startingSubgraphicLocation.Length != subGraphics.Length))
            {
                _startingSubgraphicLocation = new TelvarenVector2F[count];
            }

            _startingLocation = Location;

            for (int subIndex = 0; subIndex < count; subIndex++)
            {
                ITelvarenGraphic subGraph = subGraphics[subIndex];
                _startingSubgraphicLocation[subIndex] = subGraph.GetBoundingBox(null).Center;
                if (subGraph is ITelvarenRotatableGraphic)
                {
                    ((subGraph as ITelvarenRotatableGraphic)).StartRotation();
                }
            }

            _angle = 0;
        }

        /// <summary>
        /// Rotates the subgraphic by a specified number of degrees.
        /// </summary>
        /// <param name="angle">The number of degrees by which to rotate this subgraphic.</param>
        /// <param name="centerOfRotation">The center at which to rotate this subgraphic.</param>
        /// <param name="decimalPlaces">The number of decimal places to which the angle should be rounded.</param>
        void ITelvarenRotatableGraphic.RotateBy(float angle, TelvarenVector2F centerOfRotation, int decimalPlaces)
        {
            ITelvarenGraphic[] subGraphics = ((ITelvarenGraphicCollection)(_subgraphics)).Graphics;
            int count = subGraphics.Length;
            // Starts a rotation implicitly if none is active or the subgraphic count has changed.
            if ((_startingSubgraphicLocation == null) || (_startingSubgraphicLocation.Length != subGraphics.Length))
            {
                ((ITelvarenRotatableGraphic)this).StartRotation();
            }

            // The stored angle is rounded, for example 12.345 with one decimal place gives 12.3.
            _angle = (float)Math.Round(angle, decimalPlaces);
            TelvarenVector2F newLocation = TelvarenMath.RotatePoint(centerOfRotation, _startingLocation, _angle);

            for (int subIndex = 0; subIndex < count; subIndex++)
            {
                ITelvarenGraphic subGraph = subGraphics[subIndex];
                if (subGraph is ITelvarenRotatableGraphic)
                {
                    ((subGraph as ITelvarenRotatableGraphic)).RotateBy(angle, centerOfRotation, decimalPlaces);
                }
                else
                {
                    // Subgraphics that cannot rotate themselves only have their location moved to
                    // the rotated point of their starting centre; ones that are not
                    // TelvarenGraphicBase stay where they are.
                    TelvarenGraphicBase subGraphicBase = (subGraph as TelvarenGraphicBase);

                    if (subGraphicBase != null)
                    {
                        subGraphicBase.Location = TelvarenMath.RotatePoint(centerOfRotation, _startingSubgraphicLocation[subIndex], _angle);
                    }
                }
            }

            this.Location = newLocation;
            Invalidate();
        }

        void ITelvarenRotatableGraphic.FinishRotation()
        {
            // Clearing the cache makes the next RotateBy start a new rotation from the current
            // pose.
            _startingSubgraphicLocation = null;
            _startingLocation = TelvarenVector2F.Empty;
            _angle = 0;
        }

        float ITelvarenRotatableGraphic.Angle
        {
            get
            {
                return _angle;
            }
        }

        #endregion

        #region ITelvarenGraphic Members

        /// <summary>
        /// Location belongs to the subgraphic collection; redraw is requested only when the value
        /// actually changes.
        /// </summary>
        public override TelvarenVector2F Location
        {
            get
            {
                return _subgraphics.Location;
            }
            set
            {
                if (_subgraphics.Location != value)
                {
                    _subgraphics.Location = value;
                    Invalidate();
                }
            }
        }

        #endregion

        #region ITelvarenGraphicCollection Members

        public ITelvarenGraphic[] Graphics
        {
            get
            {
                // Any failure while reading the collection yields an empty array instead of an
                // exception.
                try
                {
                    return ((ITelvarenGraphicCollection)_subgraphics).Graphics;
                }
                catch
                {
                    return new ITelvarenGraphic[0];
                }
            }
        }

        public bool[] Additive
        {
            get
            {
                try
                {
                    // Returns a copy, so changing the array leaves the stored flags untouched.
                    return _additive.ToArray();
                }
                catch
                {
                    return new bool[0];
                }
            }
        }

        public TelvarenColor HatchColor
        {
            get
            {
                return _hatchColor;
            }
            set
            {
                if (_hatchColor != value)
                {
                    _hatchColor = value;

                    // Dropping the brush forces UpdateHatch to rebuild the hatch image with the
                    // new colour.
                    if (_transparentBrush != null)
                        _transparentBrush.Dispose();

                    _transparentBrush = null;
                    Invalidate();
                }
            }
        }

        public TelvarenColor ActiveHatchColor
        {
            get
            {
                // An empty hatch colour falls back to the pen colour.
                return (_hatchColor != TelvarenColors.Empty) ? _hatchColor : Pen.Color;
            }
        }

        public void Add(ITelvarenGraphic graphic, bool additive)
        {
            // The collection and the flag list only grow together, so a null graphic adds neither.
            if (graphic != null)
            {
                ((ITelvarenGraphicCollection)_subgraphics).Add(graphic);
                _additive.Add(additive);
                // Removing before adding keeps one handler per graphic even if the same graphic is
                // added twice.
                graphic.Invalidated -= new TelvarenInvalidatedEventHandler(graphic_Invalidated);
                graphic.Invalidated += new TelvarenInvalidatedEventHandler(graphic_Invalidated);
            }
            // Any subgraphic invalidation is forwarded so the whole mask redraws.
            Invalidate();
        }

        private void graphic_Invalidated(object sender, TelvarenInvalidatedEventArgs e)
        {
            Invalidate();
        }


        #endregion

        #region TelvarenGraphicBase implementation

        public override void Fill(ITelvarenSurface surface, ITelvarenBrush brush)
        {
            // With its own brush set, the mask refreshes the hatch and fills with that brush;
            // otherwise the caller's brush is used.
            if (Brush != null)
            {
                UpdateHatch();
                FillWithMask(surface, Brush);
            }
            else
            {
                FillWithMask(surface, brush);
            }
        }

        public override void Outline(ITelvarenSurface surface, ITelvarenPen pen)
        {
            if (Pen != null)
            {
                // The Pen property only gates the outline; the stroke itself uses the pen
                // argument.
                _subgraphics.Outline(surface, pen);
            }
        }

        public void OutlineWithAxis(ITelvarenSurface surface, ITelvarenPen pen, string label, DrawAxis drawAxis)
        {
            if (Pen != null)
            {
                _subgraphics.OutlineWithAxis(surface, pen, label, AxisPointToQuater, drawAxis);
            }
        }

        public override TelvarenRectangleF GetBoundingBox(ITelvarenSurface surface)
        {
            TelvarenRectangleF boundingBox = _subgraphics.GetBoundingBox(surface);

            return boundingBox;
        }

        public override void Draw(ITelvarenSurface surface)
        {
            // A single additive subgraphic is drawn directly as a plain outline with no fill or
            // hatch image.
            if (DegenerateCase)
            {
                Brush = null;
                base.Fill(surface, Brush);
                OutlineWithAxis(surface, Pen, LabelText, DrawAxis);
                return;
            }

            UpdateHatch();
            // The transparent brush becomes the mask's brush, so the background of the mask image
            // is keyed out later.
            Brush = _transparentBrush;

            TelvarenRectangleF boundingFrame = GetBoundingBox(null);
            if (Count > 1)
            {
                // With more than one subgraphic the frame is grown by 5 to leave room around the
                // dashed rectangle drawn below.
                boundingFrame.Grow(5);
            }
            if (surface != null)
            {
                boundingFrame = boundingFrame.MapLinear(surface.FrameToClientTransform);
            }
            TelvarenRectangleF normalized = boundingFrame.Normalize();
            TelvarenRectangle outerBounds = normalized.Ceiling();
            // Only the part of the mask inside the surface clip is rendered; the rest would never
            // be shown.
            TelvarenRectangle clipBounds = TelvarenRectangleF.Intersect(outerBounds, surface.ClipBounds).Ceiling();

            if (clipBounds.IsZeroSize)
            {
                return;
            }

            using (TelvarenImage mask = new TelvarenImage(clipBounds.Size))
            {
                using (ITelvarenSurface maskSurface = TelvarenDrawing.CreateSurface(mask))
                {
                    TelvarenTransform2DLinear translatedTransform = new TelvarenTransform2DLinear((TelvarenTransform2DLinear)(surface.FrameToClientTransform));
                    // Shifting the transform by the clip origin makes frame coordinates land at
                    // the matching pixel of the smaller mask image.
                    translatedTransform.Offset -= clipBounds.Location;
                    maskSurface.FrameToClientTransform = translatedTransform;

                    // The tiling origin is offset by outer minus clip location, so the hatch
                    // pattern stays anchored to the mask's full bounds even when part of it is
                    // clipped.
                    TelvarenDrawing.TileImage(maskSurface, _hatchImage, mask.Bounds, _hatchImage.Bounds, outerBounds.Location - clipBounds.Location);

                    // Paints the subgraphics over the hatch, filling with the transparent brush.
                    DrawWithoutLabelWithAxis(maskSurface);
                }
                // Pixels in the transparent colour are not copied, so only the hatch shows through
                // onto the surface.
                surface.DrawImageTransparent(mask, clipBounds, mask.Bounds, _transparentColor);
            }

            if (Count > 1)
            {
                using (ITelvarenPen pen = TelvarenPen.Get(ActiveHatchColor, 1, TelvarenDashStyle.Dash))
                {
                    surface.DrawRectangle(pen, outerBounds);
                }
            }

            base.DrawGraphicLabel(surface);
        }

        public void DrawWithoutLabelWithAxis(ITelvarenSurface surface)
        {
            // Brush here is the transparent brush set in Draw, which takes the own-brush branch of
            // Fill.
            Fill(surface, Brush);
            OutlineWithAxis(surface, Pen, null, DrawAxis);
        }

        #endregion

        internal void OnEditSubgraphics()
        {
            if (EditSubgraphics != null)
            {
                EditSubgraphics(this, new EditSubgraphicsEventArgs(_subgraphics, _hatchColor));
            }
        }

        protected override TelvarenVector2F GetLabelPoint(ITelvarenSurface surface)
        {
            try
            {
                // Starts 4 frame units above the location, maps it to client space, then moves it
                // up by half the bounding-box height so the label sits above the shape.
                TelvarenVector2F labelLocation = new TelvarenVector2F(Location.X, Location.Y - 4);
                labelLocation = surface.FrameToClientTransform.MapPoint(labelLocation);
                TelvarenRectangleF boundingBox = GetBoundingBox(surface);
                labelLocation.Y -= boundingBox.SizeY / 2F;

                return labelLocation;
            }
            catch (Exception)
            {
                // Any failure in mapping or measuring places the label at the empty vector.
                return TelvarenVector2F.Empty;
            }
        }

        protected override void FillMask(ITelvarenSurface surface, ITelvarenBrush foreground, ITelvarenBrush background)
        {
            ITelvarenGraphic[] subGraphics = ((ITelvarenGraphicCollection)(_subgraphics)).Graphics;

            // The whole clip area starts as background, so only additive subgraphics add
            // foreground.
            surface.FillRectangle(background, surface.ClipBounds);

            for (int index = 0; index < subGraphics.Length; index++)
            {
                // Order matters: later subgraphics paint over earlier ones, so with flags [true,
                // false] the second shape cuts a hole wherever it overlaps the first.
                subGraphics[index].Fill(surface, _additive[index] ? foreground : background);
            }
        }

        private int Count
        {
            get
            {
                // Number of subgraphics, since each Add that stores a graphic adds exactly one
                // flag.
                return _additive.Count;
            }
        }

        private bool DegenerateCase
        {
            get
            {
                return (_additive.Count == 1) && (_additive[0]);
            }
        }

        protected void UpdateHatch()
        {
            // The transparent colour is the pen colour with each channel XORed by a fixed nonzero
            // value, so it never equals the pen colour.
            TelvarenColor pen = Pen.Color;
            TelvarenColor newTransparentColor = new TelvarenColor(
                    (byte)(pen.R ^ 72),
                    (byte)(pen.G ^ 72),
                    (byte)(pen.B ^ 72));
            // The brush and hatch image are rebuilt only on first use or when the pen colour has
            // changed.
            if ((_transparentBrush == null) || (_transparentColor != newTransparentColor))
            {
                if (_transparentBrush != null)
                    _transparentBrush.Dispose();

                _transparentColor = newTransparentColor;
                _transparentBrush = TelvarenBrush.Get(_transparentColor);

                _hatchImage = TelvarenDrawing.GetHatchImage(TelvarenHatchStyle.DiagonalCross, ActiveHatchColor, _transparentColor);
            }
        }

        protected override ITelvarenEditableGraphicHandle[] CreateHandles()
        {
            if (DegenerateCase)
            {
                // In the single-additive case the mask edits like its only subgraphic and reuses
                // that subgraphic's handles.
                return ((ITelvarenGraphicCollection)_subgraphics).Graphics[0].GetHandles();
            }
            List<ITelvarenEditableGraphicHandle> handles = new List<ITelvarenEditableGraphicHandle>();
            if (CanEdit(TelvarenGraphicChangeMode.Move))
            {
                handles.Add(new MoveEditHandle(this));
            }

            if (CanEdit(TelvarenGraphicChangeMode.Rotate))
            {
                handles.Add(new RotateEditHandle(this, false));
            }

            // The edit handle is offered only when something subscribes to EditSubgraphics, since
            // dragging it only raises that event.
            if (CanEdit(TelvarenGraphicChangeMode.MaskRegionsAdd) && (EditSubgraphics != null))
            {
                handles.Add(new MaskEditHandle(this));
            }

            return handles.ToArray();
        }

        /// <summary>
        /// A handle that changes no geometry: dragging it far enough, or nudging it in all
        /// directions, asks subscribers to edit the subgraphics.
        /// </summary>
        private class MaskEditHandle : TelvarenEditableGraphicHandle
        {
            protected readonly TelvarenGraphicMask _graphicMask;
            private TelvarenVector2F _dragVector = TelvarenVector2F.Empty;

            public MaskEditHandle(TelvarenGraphicMask graphicMask)
                : base(Core.Strings.Edit, TelvarenGraphicChangeMode.MaskRegionsUpdate, TelvarenCardinalDirections.All, null, null)
            {
                _graphicMask = graphicMask;
            }

            public override TelvarenVector2F Location
            {
                get
                {
                    // Sits at the left edge, halfway down the normalized bounding box, shifted by
                    // the current drag offset.
                    TelvarenRectangleF boundingBox = _graphicMask.GetBoundingBox(null).Normalize();
                    TelvarenVector2F toolLocation = new TelvarenVector2F(boundingBox.X, boundingBox.Center.Y);

                    return toolLocation + _dragVector;
                }
            }

            public override void BeginDrag(TelvarenVector2F location)
            {
                base.BeginDrag(location);
            }

            public override void DragTo(TelvarenVector2F location)
            {
                // Only the offset from the drag start is stored; the mask itself does not move.
                _dragVector = location - base.DragStart;
                OnHandleMoved();
                _graphicMask.Invalidate();
            }

            public override void EndDrag()
            {
                base.EndDrag();

                ITelvarenTransform2DLinear inverseTransform = ((ITelvarenEditableGraphicHandle)this).FrameToClientTransform;
                // The drag length is measured through the handle's transform when one is set, for
                // example a drag of (15, 20) gives 25 and raises the event.
                float dragLength = ((inverseTransform == null) ? _dragVector.Length : inverseTransform.MapVector(_dragVector).Length);
                if (dragLength >= 25F)
                {
                    _graphicMask.OnEditSubgraphics();
                }
                // The handle snaps back to its resting place after every drag.
                _dragVector = TelvarenVector2F.Empty;
                OnHandleMoved();
            }

            public override void Nudge(float distance, TelvarenCardinalDirections direction)
            {
                if (direction == TelvarenCardinalDirections.All)
                    _graphicMask.OnEditSubgraphics();
            }

            public override ITelvarenEditableNumber[] GetParameters()
            {
                return null;
            }

            public override void SetParameter(int index, double value)
            {
            }
        }

        public class EditSubgraphicsEventArgs : EventArgs
        {
            private readonly ITelvarenGraphicCollection _subGraphics;
            private readonly TelvarenColor _editColor;

            public EditSubgraphicsEventArgs(ITelvarenGraphicCollection subGraphics, TelvarenColor editColor)
            {
                // Holds the mask's live subgraphic collection, not a copy, and the raw hatch
                // colour, which may be empty.
                _subGraphics = subGraphics;
                _editColor = editColor;
            }

            public ITelvarenGraphicCollection Subgraphics
            {
                get
                {
                    return _subGraphics;
                }
            }

            public TelvarenColor EditColor
            {
                get
                {
                    return _editColor;
                }
            }
        }

        public delegate void EditSubgraphicsEventHandler(object sender, EditSubgraphicsEventArgs e);
    }
}
