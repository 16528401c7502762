/*
 * Shows a composite of polygon, region, circle and annulus subregions as one editable graphic
 * built from per-subregion child graphics. The constructors wrap or create a
 * SolmetorGraphicComposite, listen to its property-change notifications, and keep a dictionary
 * from each subregion's graphic to its displayable child in step with it, raising GraphicsChanged
 * when that set changes. Painting recolours the children, hatches the part of the bounding box
 * that the combined Add/Subtract region leaves out, and draws the label. The nested RotationHandle
 * and MoveHandle turn mouse drags into rotations and translations applied to every child, and the
 * bounding box is always derived from the children.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Cognex.Extensions;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Holds no shape of its own: bounds, containment, bounds checks and painting all come from the
    /// child graphics in mSubregions.
    /// </summary>
    public class SolmetorDisplayableComposite : SolmetorEditableDisplayGraphic
        , ISolmetorEditableGraphicMenuItemProvider
        , ISolmetorEditableDisplayGraphicProvider
    {
        /// <summary>
        /// The wrapped composite; its Subregions array gives the order used by Graphics,
        /// SelectedSubRegionList and CreateRegion.
        /// </summary>
        private readonly SolmetorGraphicComposite mComposite;
        /// <summary>
        /// Keyed by each subregion's InSightGraphic, so a subregion keeps its displayable child for
        /// as long as that same graphic object stays in the composite.
        /// </summary>
        private readonly Dictionary<SolmetorGraphic, ISolmetorDisplayableCompositeSubregionGraphic> mSubregions = new Dictionary<SolmetorGraphic, ISolmetorDisplayableCompositeSubregionGraphic>();
        /// <summary>
        /// Indices into the order of Graphics, not into dictionary order; null means nothing is
        /// selected.
        /// </summary>
        private int[] mSelectedSubRegionIndices;
        /// <summary>
        /// Kept in a field so the same delegate instance is the one registered with the composite.
        /// </summary>
        private PropertyChangedEventHandler mGraphicChangedHandler;
        #region Constructors



        /// <summary>
        /// EditFlags is set here before UpdateSubregions runs, so the dictionary is still empty and
        /// the setter's loop does nothing; the children created next read the flags through
        /// CanEdit.
        /// </summary>
        public SolmetorDisplayableComposite(SolmetorCompositeSubregion[] subRegions)
        {
            this.mComposite = new SolmetorGraphicComposite(subRegions);
            // Copies the composite's flags so that CanEdit in CreateDisplayableSubregionGraphic
            // gives the composite's permissions when the children are built.
            this.EditFlags = mComposite.EditFlags;
            UpdateSubregions();
            mGraphicChangedHandler = new PropertyChangedEventHandler(CompositeRegion_PropertyChanged);
            mComposite.AddPropertyChangedHandler(mGraphicChangedHandler);
        }

        /// <summary>
        /// Hands the composite and its flags to the base first, subscribes to changes, then builds
        /// the children, so the flags are in place before any child takes its edit settings.
        /// </summary>
        public SolmetorDisplayableComposite(SolmetorGraphicComposite composite)
            : base(composite, composite.EditFlags)
        {
            this.mComposite = composite;
            mGraphicChangedHandler = new PropertyChangedEventHandler(CompositeRegion_PropertyChanged);
            mComposite.AddPropertyChangedHandler(mGraphicChangedHandler);
            UpdateSubregions();
        }

        #endregion // Constructors

        public SolmetorGraphicComposite CompositeRegion
        {
            get { return mComposite; }
        }

        /// <summary>
        /// Lazily yields children in the composite's subregion order, which is why index i in
        /// SelectedSubRegionList means the i-th yielded graphic; each pass re-reads the composite,
        /// so the sequence reflects its current subregions.
        /// </summary>
        public IEnumerable<ISolmetorEditableDisplayGraphic> Graphics
        {
            get
            {
                
                foreach (SolmetorCompositeSubregion sr in mComposite.Subregions)
                {
                    // Subregions whose lookup yields null, such as those of an unsupported shape
                    // type, are skipped, so an index here can differ from that subregion's index
                    // in the composite array.
                    ISolmetorDisplayableCompositeSubregionGraphic graphic = mSubregions.GetValueOrDefault(sr.InSightGraphic);

                    if (graphic != null)
                    {
                        yield return graphic;
                    }
                }
            }
        }

        /// <summary>
        /// Setting the list re-applies highlighting at once; UpdateSubregions also re-applies it
        /// after the child set changes, so the same indices then refer to the new order.
        /// </summary>
        public int[] SelectedSubRegionList
        {
            get { return mSelectedSubRegionIndices; }
            set
            {
                mSelectedSubRegionIndices = value;
                UpdateSelectedSubregions();
            }
        }

        private void UpdateSelectedSubregions()
        {
            // A null list is treated as empty, so every child is unhighlighted.
            int[] selectedIndices = SelectedSubRegionList ?? new int[0];

            var graphicArray = this.Graphics.ToArray();
            for (var i = 0; i < graphicArray.Length; i++)
            {
                var graphic = graphicArray[i];
                // Example: with three children and a selection of {0, 2}, the first and third
                // children are highlighted and the second is cleared.
                graphic.Highlighted = selectedIndices.Contains(i);
            }
        }

        /// <summary>
        /// Raised by FireSubregionListChanged only when UpdateSubregions actually added or removed
        /// a child.
        /// </summary>
        public event EventHandler GraphicsChanged;

        /// <summary>
        /// Translates the region and sub-regions by a specified amount.
        /// </summary>
        /// <param name="dx">The translation in the X direction, in sensor coordinates.
        /// Positive values move the region to the right.</param>
        /// <param name="dy">The translation in the Y direction, in sensor coordinates.
        /// Positive values move the region down.</param>
        public void Translate(float dx, float dy)
        {
            //Translate inner regions
            foreach (ISolmetorDisplayableCompositeSubregionGraphic graphic in mSubregions.Values)
            {
                // Only the children move; BoundingBox and PaddedBoundingBox are computed from
                // them, so the composite's frame follows without separate state.
                graphic.Translate(dx, dy);
            }
        }

        /// <summary>
        /// Returns true if the specified graphic still exists in the parent composite
        /// collection.
        /// </summary>
        private bool SubregionExists(SolmetorGraphic graphic)
        {
            // Compares by the graphic objects themselves, so a subregion whose graphic was
            // replaced counts as gone even if its shape is identical.
            var noGraphicKeys = mComposite.Subregions.Select(sr => sr.InSightGraphic);
            return noGraphicKeys.Contains(graphic);
        }

        /// <summary>
        /// Finds the composite subregion that owns a child by matching the child's InSightGraphic;
        /// returns null for a null child, a child with no graphic, or a graphic no longer in the
        /// composite.
        /// </summary>
        private SolmetorCompositeSubregion GetSubregion(ISolmetorDisplayableCompositeSubregionGraphic editGraphic)
        {
            SolmetorCompositeSubregion subregion = null;
            if (editGraphic != null && editGraphic.InSightGraphic != null)
            {
                var subregions = mComposite.Subregions;
                // The casts to object force a reference comparison rather than any overloaded
                // equality on the graphic type.
                subregion = subregions.FirstOrDefault(sr => (object)sr.InSightGraphic == (object)editGraphic.InSightGraphic);
            }
            return subregion;
        }

        private SolmetorCompositeOperation GetOperation(ISolmetorDisplayableCompositeSubregionGraphic editGraphic)
        {
            // Get the operation type for current Sub-Region 
            var subregion = GetSubregion(editGraphic);
            // A child with no matching subregion gets a value that is neither Add nor Subtract, so
            // CreateRegion skips it and HashInvalidArea treats a sole such child like an Add
            // region.
            if (subregion == null)
            {
                return (SolmetorCompositeOperation)(-1);  // invalid null value
            }
            return subregion.Operation;
        }

        /// <summary>
        /// Brings the dictionary in line with the composite: children are created for graphics not
        /// yet present, children whose graphic has left the composite are dropped, and existing
        /// children are kept untouched.
        /// </summary>
        private void UpdateSubregions()
        {
            // Find / remove obsolete sub-regions
            bool fireEvent = false;
            // Staged into an array first, because removing keys while enumerating mSubregions.Keys
            // would fail.
            SolmetorGraphic[] graphicsStagedForDeletion = mSubregions.Keys.Where(key => !SubregionExists(key)).ToArray();

            //Find new/updated subregions
            IEnumerable<SolmetorCompositeSubregion> newSubRegions = mComposite.Subregions.Where(sr => !mSubregions.ContainsKey(sr.InSightGraphic));
            // The filter is lazy and enumerates the composite's array, not the dictionary, so
            // adding entries inside this loop is allowed; a subregion that yields no child is
            // simply retried on the next update.
            foreach (SolmetorCompositeSubregion newSubregion in newSubRegions)
            {
                ISolmetorDisplayableCompositeSubregionGraphic graphic = CreateDisplayableSubregionGraphic(newSubregion);
                if (graphic != null)
                {
                    mSubregions[newSubregion.InSightGraphic] = graphic;
                    fireEvent = true;
                }
            }
            // Removal runs after creation; a graphic cannot be both new and obsolete, so the order
            // does not change the result.
            foreach (SolmetorGraphic obsoleteSubregion in graphicsStagedForDeletion)
            {
                mSubregions.Remove(obsoleteSubregion);
                fireEvent = true;
            }
            // The event and the re-highlighting run only on a real change, so notifications that
            // leave the set intact cost nothing here.
            if (fireEvent)
            {
                FireSubregionListChanged();
                UpdateSelectedSubregions();
            }
        }

        /// <summary>
        /// Returns null for a null subregion, a subregion without a graphic, or a shape type not
        /// covered by the switch; callers then leave that subregion without a child.
        /// </summary>
        private ISolmetorDisplayableCompositeSubregionGraphic CreateDisplayableSubregionGraphic(SolmetorCompositeSubregion subregion)
        {
            // Each case casts the graphic to the class matching ShapeType, so a graphic whose type
            // disagrees with its ShapeType throws an InvalidCastException here.
            if (subregion == null || subregion.InSightGraphic == null) return null;

            ISolmetorDisplayableCompositeSubregionGraphic graphic = null;
            switch (subregion.ShapeType)
            {
                case SolmetorCompositeShapeType.PolygonType:
                    graphic = new SolmetorDisplayablePolygon((SolmetorGraphicPolygon)subregion.InSightGraphic);
                    break;
                case SolmetorCompositeShapeType.RegionType:
                    graphic = new SolmetorDisplayableRegion((SolmetorGraphicRegion)subregion.InSightGraphic);
                    break;
                case SolmetorCompositeShapeType.CircleType:
                    graphic = new SolmetorDisplayableCircle(((SolmetorGraphicCircle)subregion.InSightGraphic));
                    break;
                case SolmetorCompositeShapeType.AnnulusType:
                    graphic = new SolmetorDisplayableAnnulus(((SolmetorGraphicAnnulus)subregion.InSightGraphic));
                    break;
            }
            if (graphic != null)
            {
                // Both permissions are those of the composite itself; the child inherits the
                // subregion's own edit flags only when the composite allows dimension editing,
                // otherwise it gets None.
                bool canEditGraphic = CanEdit(SolmetorEditFlags.Dimension);
                bool canSelectGraphic = CanEdit(SolmetorEditFlags.Select);
                // The same rule is re-applied to every child by the EditFlags setter, so changing
                // the composite's flags later updates existing children.
                var editFlags = canEditGraphic ? subregion.EditableGraphic.EditFlags : SolmetorEditFlags.None;
                graphic.SetEditFlags(editFlags);
                graphic.Parent = this;
                graphic.AutoHighlight = true;
                graphic.EditBounds = EditBounds;
                // A child stays selectable when the composite allows either dimension editing or
                // selection, even if it received no edit flags of its own.
                graphic.Selectable = canEditGraphic | canSelectGraphic;
            }

            return graphic;
        }


        /// <summary>
        /// Takes a collection of graphics and computes the bounding box that will enclose all of them.
        /// </summary>
        private static RectangleF CalcBoundingBox(IEnumerable<ISolmetorDisplayableCompositeSubregionGraphic> graphics)
        {
            // Returns RectangleF.Empty for a null or empty sequence.
            RectangleF boundingBox = RectangleF.Empty;
            if (graphics != null)
            {
                foreach (ISolmetorDisplayableCompositeSubregionGraphic region in graphics)
                {
                    // A box counts as unset while its width or height is not positive, so a
                    // degenerate first box is replaced by the next one instead of being unioned.
                    if (boundingBox.IsEmpty)
                    {
                        boundingBox = region.BoundingBox;
                    }
                    else
                    {
                        boundingBox = RectangleF.Union(boundingBox, region.BoundingBox);
                    }
                }
            }
            return boundingBox;
        }

        /// <summary>
        /// Combines the children into one GDI+ region in Graphics order, so later operations act on
        /// the result of earlier ones; for example Add A, Subtract B, Add C gives (A minus B) union
        /// C, while Subtract B listed first would remove nothing.
        /// </summary>
        internal Region CreateRegion(ISolmetorDisplayContext context)
        {
            // The Region() constructor creates an infinite region, so it must be emptied before
            // the first Union.
            Region composite = new Region();
            composite.MakeEmpty();
            foreach (ISolmetorDisplayableCompositeSubregionGraphic region in Graphics.OfType<ISolmetorDisplayableCompositeSubregionGraphic>())
            {
                // Each child region is disposed after it is merged; a child that returns null is
                // skipped.
                using (Region regionGraphic = region.CreateRegion(context))
                if (regionGraphic != null)
                {
                    var op = GetOperation(region);
                    // Any operation other than Add or Subtract leaves the composite unchanged.
                    switch (op)
                    {
                        case SolmetorCompositeOperation.Add:
                            composite.Union(regionGraphic);
                            break;
                        case SolmetorCompositeOperation.Subtract:
                            composite.Exclude(regionGraphic);
                            break;
                    }
                }
            }
            return composite;
        }



        /// <summary>
        /// Draws the four sides as dashed lines, each only when its position lies within the
        /// display, with its length clamped to the display; for example a top edge at y 20 from x
        /// -10 to 300 on a display 250 wide is drawn from x 0 to 250.
        /// </summary>
        private void DrawBoundingBox(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, RectangleF clientBox)
        {
            Color color = GetDrawColor(context);
            int lineWidth = 1;
            // While editing, a thin 1-pixel outline is used; otherwise the graphic's configured
            // line width applies.
            if (context.State != SolmetorDisplayState.EditingGraphics)
            {
                lineWidth = GetLineWidth(context);
            }

            Point upperLeft = GraphicMath.RoundPoint(clientBox.Left, clientBox.Top);
            Point lowerRight = GraphicMath.RoundPoint(clientBox.Right, clientBox.Bottom);
            PointF sensorLowerRight;
            if (context.Image != null)
            {
                sensorLowerRight = context.SensorToClient(new SolmetorImageLocation(context.Image.AcquiredHeight - 1, context.Image.AcquiredWidth - 1));
            }
            else
            {
                sensorLowerRight = context.SensorToClient(new SolmetorImageLocation(context.InSight.Sensor.ProcessorConstants.ImageHeight - 1,
                   context.InSight.Sensor.ProcessorConstants.ImageWidth - 1));
            }
            // Lines are clipped against the display's right and bottom; the left and top limit is
            // zero.
            int rightOfBuffer = context.DisplayBounds.Right;
            int bottomOfBuffer = context.DisplayBounds.Bottom;
            // top
            if (0 <= upperLeft.Y && upperLeft.Y <= bottomOfBuffer)
            {
                // Each side is drawn only when its own coordinate lies between zero and the
                // display edge, so a side lying off screen is left out while the sides that remain
                // on screen are still drawn.
                int x0 = Math.Max(upperLeft.X, 0);
                int x1 = Math.Min(lowerRight.X, rightOfBuffer);
                buffer.DrawLine(color, x0, upperLeft.Y, x1, upperLeft.Y, lineWidth, SolmetorDashStyles.Dash);
            }
            // bottom
            if (0 <= lowerRight.Y && lowerRight.Y <= bottomOfBuffer)
            {
                int x0 = Math.Max(upperLeft.X, 0);
                int x1 = Math.Min(lowerRight.X, rightOfBuffer);
                buffer.DrawLine(color, x0, lowerRight.Y, x1, lowerRight.Y, lineWidth, SolmetorDashStyles.Dash);
            }
            // left
            if (0 <= upperLeft.X && upperLeft.X <= rightOfBuffer)
            {
                // Vertical sides are clamped the same way in Y.
                int y0 = Math.Max(upperLeft.Y, 0);
                int y1 = Math.Min(lowerRight.Y, bottomOfBuffer);
                buffer.DrawLine(color, upperLeft.X, y0, upperLeft.X, y1, lineWidth, SolmetorDashStyles.Dash);
            }
            // right
            if (0 <= lowerRight.X && lowerRight.X <= rightOfBuffer)
            {
                int y0 = Math.Max(upperLeft.Y, 0);
                int y1 = Math.Min(lowerRight.Y, bottomOfBuffer);
                buffer.DrawLine(color, lowerRight.X, y0, lowerRight.X, y1, lineWidth, SolmetorDashStyles.Dash);
            }
        }

        /// <summary>
        /// Paints label in the center of the composite's bounding box.
        /// Paints blank space if composite has only one child and it has no label.
        /// Has no effect if composite has no children.
        /// </summary>
        private void PaintLabel(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color color)
        {
            // With no label nothing is drawn, whatever the number of children.
            if (string.IsNullOrEmpty(mComposite.Label))
            {
                return;
            }

            // With a single child the child draws the label itself; with none, neither branch runs
            // and nothing is drawn.
            if (mSubregions.Count == 1)
            {
                // In editing mode an empty colour is passed so the child chooses its own label
                // colour.
                if (context.State == SolmetorDisplayState.EditingGraphics)
                {
                    color = Color.Empty;
                }
                var subregion = mSubregions.Values.FirstOrDefault();
                if (subregion != null)
                {
                    subregion.DrawLabel(buffer, context, mComposite.Label, null, color);
                }
            }
            else if (mSubregions.Count > 1)
            {
                SolmetorFont font = buffer.DefaultFont;
                Size textSz = Size.Ceiling(buffer.MeasureString(mComposite.Label, font));
                // The padded box is used while editing so the label clears the wider selection
                // frame.
                RectangleF bounds = context.State == SolmetorDisplayState.EditingGraphics ? PaddedBoundingBox : BoundingBox;
                bounds = context.SensorToClient(bounds);
                // The text is centred horizontally on the left edge of the box and placed 4 pixels
                // above its top; for example a box at client (100, 50) and text 40×12 give a
                // rectangle at (80, 34).
                Rectangle drawBounds = new Rectangle(
                    (int)Math.Floor(bounds.X) - textSz.Width / 2,
                    (int)Math.Floor(bounds.Y) - textSz.Height - 4,
                    textSz.Width,
                    textSz.Height);
                buffer.DrawString(mComposite.Label, font, color, Color.Empty, drawBounds, SolmetorTextFormat.NoClip);
            }
        }


        /// <summary>
        /// Hatches the area the composite does not cover: with several children, the bounding box
        /// minus the combined region; with one Subtract child, that child's whole region, since
        /// subtracting from nothing leaves nothing valid.
        /// </summary>
        private void HashInvalidArea(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
        {
            if (mSubregions.Count == 0)
            {
                return;
            }

            // if there is only one subregion, and it is an Add region, allow the child region the rights over its
            // appearance. Otherwise, calculate a composite region, a bounding box (if not single region). Then,
            // exclude the region from the bounding box (diff) to find invalid shaded area.
            if (mSubregions.Count == 1)
            {
                var soleSubregion = mSubregions.Values.FirstOrDefault();
                var soleOperation = GetOperation(soleSubregion);
                if (soleOperation != SolmetorCompositeOperation.Subtract)
                {
                    // only hatch the invalid region of the primary region
                    return;
                }

                // take ownership of drawing the sole region.
            }
            // The Graphics object comes from the buffer and is handed back with ReleaseGraphics
            // before the using block disposes it.
            using (Graphics g = buffer.GetGraphics())
            {
                Region invalidRegion = null;
                Color invalidColor = GetDrawColor(context);

                // For a sole child its whole region is hatched and no dashed outline is drawn.
                if (mSubregions.Count == 1)
                {
                    invalidRegion = mSubregions.Values.First().CreateRegion(context);
                }
                else
                {
                    RectangleF boundingBox;
                    if (context.State == SolmetorDisplayState.EditingGraphics)
                    {
                        boundingBox = context.SensorToClient(PaddedBoundingBox);
                    }
                    else
                    {
                        boundingBox = context.SensorToClient(BoundingBox);
                    }
                    // The combined region is only needed to cut holes in the bounding-box region,
                    // so it is disposed right after Exclude.
                    Region compositeRegion = CreateRegion(context);
                    // The dashed outline is drawn around the same box that the hatched region
                    // starts from, padded while editing and plain otherwise.
                    invalidRegion = new Region(boundingBox);
                    invalidRegion.Exclude(compositeRegion);
                    compositeRegion.Dispose();
                    DrawBoundingBox(buffer, context, boundingBox);
                }

                // now we produce shading for the invalid region of the composite
                if (invalidRegion != null)
                {
                    // A transparent background lets the image show between the diagonal hatch
                    // lines.
                    using (Brush brush = new HatchBrush(HatchStyle.BackwardDiagonal, invalidColor, Color.Transparent))
                    {
                        g.FillRegion(brush, invalidRegion);
                    }
                    invalidRegion.Dispose();
                }
                // Both paths reach this release, including the case where the sole child's
                // CreateRegion returned null.
                buffer.ReleaseGraphics();
            }
        }

        public override bool Visible
        {
            get
            {
                return base.Visible;
            }
            // Visibility is pushed to every child in Graphics so the children show and hide with
            // the composite.
            set
            {
                base.Visible = value;
                foreach (ISolmetorEditableDisplayGraphic graphic in Graphics)
                {
                    graphic.Visible = value;
                }
            }
        }

        /// <summary>
        /// The edit limits are copied to each child in Graphics, matching what a child gets when it
        /// is created.
        /// </summary>
        public override RectangleF EditBounds
        {
            get
            {
                return base.EditBounds;
            }

            set
            {
                base.EditBounds = value;
                foreach (ISolmetorEditableDisplayGraphic graphic in Graphics)
                {
                    graphic.EditBounds = value;
                }
            }
        }

        /// <summary>
        /// Re-derives each child's flags and selectability from the new composite flags using the
        /// same rule as child creation; a key that is not an ISolmetorEditableGraphic gets None.
        /// </summary>
        public override SolmetorEditFlags EditFlags
        {
            get
            {
                return base.EditFlags;
            }

            set
            {
                base.EditFlags = value;
                var canEditGraphic = CanEdit(SolmetorEditFlags.Dimension);
                var canSelectGraphic = CanEdit(SolmetorEditFlags.Select);
                foreach (var keyValues in mSubregions)
                {
                    // The dictionary key is the subregion's graphic, so the child's edit flags
                    // come from that graphic's own EditFlags.
                    var editGraphic = keyValues.Key as ISolmetorEditableGraphic;
                    var editMode = canEditGraphic && (editGraphic != null) ? editGraphic.EditFlags : SolmetorEditFlags.None;
                    keyValues.Value.SetEditFlags(editMode);
                    keyValues.Value.Selectable = canEditGraphic | canSelectGraphic;
                }
            }
        }



        /// <summary>
        /// Order matters: children are painted first, then the hatch and outline on top, then the
        /// label last so it stays readable.
        /// </summary>
        public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color transparentColor)
        {
            if (mComposite == null)
            {
                return;
            }

            Color color = GetDrawColor(context);

            // In editing mode the children are not painted here; only the hatch and label are
            // drawn.
            if (context.State != SolmetorDisplayState.EditingGraphics)
            {
                foreach (ISolmetorDisplayableCompositeSubregionGraphic region in mSubregions.Values)
                {
                    // Each child is painted in the composite's colour and its own colour is
                    // restored afterwards, so the override lasts only for this paint.
                    Color existingColor = region.Color;
                    region.Color = color;
                    region.Paint(buffer, context);
                    region.Color = existingColor;
                }
            }

            HashInvalidArea(buffer, context);
            PaintLabel(buffer, context, color);
        }

        /// <summary>
        /// The origin marker sits at the centre of the padded box in client coordinates; the move
        /// marker also receives the padded box's floored sensor Y and X.
        /// </summary>
        public override void PaintOrigin(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode)
        {
            RectangleF bounds = PaddedBoundingBox;
            RectangleF clientBox = context.SensorToClient(bounds);
            // Example: a padded client box from (100, 40) of size 60×20 puts the marker at (130,
            // 50).
            Point pt = GraphicMath.RoundPoint(clientBox.Left + clientBox.Width / 2.0f,
                clientBox.Top + clientBox.Height / 2.0f);

            switch (editMode)
            {
                case SolmetorEditFlags.Move:
                    DrawMoveOrigin(buffer, pt, (int)Math.Floor(bounds.Y), (int)Math.Floor(bounds.X));
                    break;
                case SolmetorEditFlags.Rotate:
                    DrawRotateOrigin(buffer, pt);
                    break;
            }
        }

        /// <summary>
        /// Keyboard adjustment: Move shifts every child by (dx, dy); Rotate turns every child by dx
        /// about the centre of the unpadded bounding box.
        /// </summary>
        public override void Adjust(SolmetorEditFlags editMode, int dx, int dy)
        {
            switch (editMode)
            {
                case SolmetorEditFlags.Move:
                    Translate(dx, dy);
                    break;
                case SolmetorEditFlags.Rotate:
                    // The centre is taken once before rotating, so every child turns about the
                    // same point even though the box changes as they rotate.
                    RectangleF bounds = this.BoundingBox;
                    Point compositeCenter = GraphicMath.RoundPoint(bounds.Left + bounds.Width / 2.0f, bounds.Top + bounds.Height / 2.0f);
                    foreach (ISolmetorDisplayableCompositeSubregionGraphic graphic in mSubregions.Values)
                    {
                        // dx is passed as the rotation amount; dy is unused for rotation.
                        graphic.Rotate(compositeCenter, dx);
                    }
                    break;
            }
            // Clearing the adjustment string once the adjustment is applied.
            UpdateAdjustmentString(null);
        }



        /// <summary>
        /// Example: a 100×50 bounding box pads to 110×60, giving 6600 + 50 = 6650.
        /// </summary>
        public override double Area
        {
            get
            {
                // Based on the padded box, so the area includes the selection margin.
                RectangleF boundingBox = PaddedBoundingBox;
                // add 50 to extend our search type basically adding a 5px buffer on each side.
                return boundingBox.Height * boundingBox.Width + 50;
            }
        }

        /// <summary>
        /// Shows location and size with the position rounded down and the size rounded up; for
        /// example X 10.7 and width 20.2 appear as 10 and 21.
        /// </summary>
        public override string AdjustmentString
        {
            get
            {
                RectangleF bounds = BoundingBox;
                RectangleF roundedBounds = new RectangleF();
                // Floor for the position and ceiling for the size keep the reported rectangle from
                // being smaller than the real one at its top-left.
                roundedBounds.X = (float)System.Math.Floor((double)bounds.X);
                roundedBounds.Y = (float)System.Math.Floor((double)bounds.Y);
                roundedBounds.Width = (float)System.Math.Ceiling((double)bounds.Width);
                roundedBounds.Height = (float)System.Math.Ceiling((double)bounds.Height);
                string locationString = FormatPoint((SolmetorImageLocation)roundedBounds.Location);
                string sizeString = FormatSize(roundedBounds.Size);
                return String.Format(CultureInfo.CurrentCulture, InSightDisplay.DisplayableScreenRectangleAdjustmentFormat, locationString, sizeString);
            }
        }

        /// <summary>
        /// Handles exist only when the composite has more than one subregion; a single-subregion
        /// composite is edited through its child alone.
        /// </summary>
        public override SolmetorEditHandle[] GetEditHandles()
        {
            List<SolmetorEditHandle> handleList = new List<SolmetorEditHandle>();

            // we do not allow editing of logical regions
            if (mComposite.Subregions.Length > 1)
            {
                // Rotation requires multiple graphics
                if (CanEdit(SolmetorEditFlags.Rotate))
                {
                    // The rotation handle is added before the move handle, so it comes first in
                    // the returned array.
                    handleList.Add(new RotationHandle(this));
                }
                if (CanEdit(SolmetorEditFlags.Move))
                {
                    handleList.Add(new MoveHandle(this));
                }
            }
            return handleList.ToArray();
        }

        /// <summary>
        /// True only when every child is within bounds; with no children the result is true.
        /// </summary>
        public override bool IsInBounds()
        {
            foreach (ISolmetorDisplayableCompositeSubregionGraphic region in mSubregions.Values)
            {
                if (!region.IsInBounds())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Determines whether the region contains a particular location.
        /// </summary>
        /// <param name="p">The location in image/sensor coordinates.</param>
        /// <returns><c>true</c> if the location is in the region, otherwise <c>false</c>.</returns>
        public override bool Contains(SolmetorImageLocation p, ISolmetorDisplayContext context)
        {
            // The padded box widens the hit area by 5 units on each side.
            var testPoint = (PointF)p;
            // A region on its own should not be selected, instead we want the child regions to be selected.
            // if we could find more specifically which points were in a region we could arguably improve this.
            if (PaddedBoundingBox.Contains(testPoint))
            {
                // for overlapping bounds, select the front-most child in the f.o.r
                foreach (ISolmetorDisplayableCompositeSubregionGraphic region in mSubregions.Values)
                {
                    // A hit on any selectable child makes the composite report a miss, so hit
                    // testing falls through to that child.
                    if (region.Selectable && region.Contains(p, context))
                    {
                        return false;
                    }
                }
                // Reached for points inside the padded box but on no selectable child, such as the
                // gaps between subregions or the padding.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Recomputed from the children on every read; nothing is cached.
        /// </summary>
        public override RectangleF BoundingBox
        {
            get
            {
                return CalcBoundingBox(mSubregions.Values);
            }
        }

        /// <summary>
        /// Example: a box at (10, 20) of size 30×40 becomes (5, 15) of size 40×50; an empty box
        /// becomes 10×10 at (-5, -5).
        /// </summary>
        public RectangleF PaddedBoundingBox
        {
            get
            {
                // add buffer to bounding box to allow for easier selection
                var bbox = BoundingBox;
                // Five units are added on every side, hence 10 added to each dimension.
                bbox.X -= 5;
                bbox.Y -= 5;
                bbox.Width += 10;
                bbox.Height += 10;
                return bbox;
            }
        }


        public override Cognex.InSight.Graphic.SolmetorGraphic InSightGraphic
        {
            get { return mComposite; }
        }

        /// <summary>
        /// Returns a fresh array each time, in Graphics order.
        /// </summary>
        public override ISolmetorEditableDisplayGraphic[] Children
        {
            get { return Graphics.ToArray(); }
        }

        /// <summary>
        /// A new controller is built on every call, so menu items reflect the composite's current
        /// state.
        /// </summary>
        public ISolmetorEditableGraphicMenuItemCollection GetCommands(SolmetorInSightDisplayInteractiveGraphics interactiveGraphics)
        {
            CompositeMenuController controller = new CompositeMenuController(this, interactiveGraphics);
            return controller.MenuItems;
        }

        /// <summary>
        /// Copying the delegate to a local means a handler removed between the null check and the
        /// call cannot cause a null reference.
        /// </summary>
        private void FireSubregionListChanged()
        {
            // The sender is the displayable composite, not the wrapped SolmetorGraphicComposite.
            EventHandler handler = GraphicsChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A null property name follows the INotifyPropertyChanged convention that everything
        /// changed; only changes to the subregion list rebuild the children, and other properties
        /// are ignored.
        /// </summary>
        private void CompositeRegion_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == null
                || e.PropertyName == "SubRegions"
                || e.PropertyName == "InsertSubRegion"
                || e.PropertyName == "DeleteSubRegion"
                || e.PropertyName == "SetSubRegion")
            {
                UpdateSubregions();
            }
        }

        #region Nested Classes

        /// <summary>
        /// Rotates all children about the centre of the composite's padded box while the rotation
        /// handle is dragged.
        /// </summary>
        private class RotationHandle : SolmetorEditHandle
        {
            /// <summary>
            /// Non-null only during a drag; it records the handle frame and the total angle applied
            /// so far.
            /// </summary>
            private SolmetorDisplayableRegion.RegionDimensions mDimensions;
            private PointF mRotateCenter;
            private readonly SolmetorDisplayableComposite mComposite;

            public RotationHandle(SolmetorDisplayableComposite composite)
            {
                mComposite = composite;
            }

            /// <summary>
            /// Builds an unrotated frame from the current padded box, with Location set to its
            /// top-left corner as (row, column).
            /// </summary>
            private SolmetorDisplayableRegion.RegionDimensions CreateRegionDimensions()
            {
                RectangleF bounds = mComposite.PaddedBoundingBox;

                SolmetorDisplayableRegion.RegionDimensions dimensions = new SolmetorDisplayableRegion.RegionDimensions();
                dimensions.Location = new SolmetorImageLocation(bounds.Y, bounds.X);
                dimensions.Height = bounds.Height;
                dimensions.Width = bounds.Width;
                dimensions.Rotation = 0.0f;
                dimensions.Curve = 0.0f;
                return dimensions;
            }


            #region SolmetorEditHandle Members

            /// <summary>
            /// The frame and centre are captured at the start of the drag so later moves are
            /// measured from a fixed reference.
            /// </summary>
            public override void MouseAdjustStart()
            {
                base.MouseAdjustStart();

                // Rotation starts at zero here, which Adjust relies on to turn the total drag
                // angle into per-call increments.
                mDimensions = CreateRegionDimensions();
                // The rotation point cannot come from the dimensions since 
                // the mouse moves the other handles but not this one.
                mRotateCenter = mDimensions.GetRotationCenter();

                mComposite.UpdateAdjustmentString(CurrentAdjustmentString);
            }

            public override void MouseAdjustStop()
            {
                base.MouseAdjustStop();

                // Clearing the frame ends the drag; Adjust then does nothing until the next start.
                mDimensions = null;

                mComposite.UpdateAdjustmentString(null);
            }

            /// <summary>
            /// Outside a drag the handle position is recomputed from the current padded box; during
            /// a drag the swept frame is used so the handle follows the rotation.
            /// </summary>
            public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                var dimension = mDimensions ?? CreateRegionDimensions();  // dimensions of composite
                // Handle point 2 of the frame is used both for hit testing and for painting, so
                // the two always agree.
                PointF rotationHandlePoint = dimension.GetHandlePoint(2);

                return HitTestPoint(mouse, (SolmetorImageLocation)rotationHandlePoint, HandleTolerance, context);
            }

            /// <summary>
            /// Ignored unless a drag is in progress.
            /// </summary>
            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                if (mDimensions == null)
                {
                    return;
                }

                // originalMouse is the drag start, so deltaAngle is the total rotation since
                // MouseAdjustStart.
                double angleNow = GraphicMath.PointToPointAngle(mRotateCenter, (PointF)mouse);
                double angleWas = GraphicMath.PointToPointAngle(mRotateCenter, (PointF)originalMouse);
                double deltaAngle = angleNow - angleWas;

                // Subtracting the total already applied gives the increment for this call; for
                // example totals of 10 and then 25 rotate the children by 10 and then by 15.
                double deltaDeltaAngle = deltaAngle - mDimensions.Rotation;
                //Correct for rotation
                foreach (var region in mComposite.Graphics.Cast<ISolmetorDisplayableCompositeSubregionGraphic>())
                {
                    region.Rotate(mRotateCenter, deltaDeltaAngle);
                }
                //Sweep the handles around the center
                mDimensions.Location = (SolmetorImageLocation)GraphicMath.RotatePoint(mRotateCenter, (PointF)mDimensions.Location, deltaDeltaAngle);
                // Stores the normalized total so the next call's increment and the displayed angle
                // are based on it.
                mDimensions.Rotation = (float)GraphicMath.NormalizeAngle(deltaAngle);
            }

            public override string CurrentAdjustmentString
            {
                get
                {
                    string adjustmentString = null;
                    if (mDimensions != null)
                    {
                        // The displayed angle is rounded to a whole value before normalizing;
                        // outside a drag the string is null.
                        double rangeRotation = GraphicMath.NormalizeAngle(Math.Round(mDimensions.Rotation));
                        adjustmentString = String.Format(CultureInfo.CurrentCulture, InSightDisplay.EditableGraphicRotationAdjustmentFormat, FormatAngle((float)rangeRotation));
                    }
                    return adjustmentString;
                }
            }

            public override SolmetorEditFlags KeyboardEditMode
            {
                get { return SolmetorEditFlags.Rotate; }
            }

            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                return Cursors.Hand;
            }

            public override void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
            {
                SolmetorDisplayableRegion.RegionDimensions dim = mDimensions;
                if (dim == null)
                {
                    dim = CreateRegionDimensions();
                }

                PointF rotationHandlePoint = dim.GetHandlePoint(2);
                DrawRotateHandle(buffer, GraphicMath.RoundPoint(context.SensorToClient((SolmetorImageLocation)rotationHandlePoint)));
            }
            #endregion

            /// <summary>
            /// Hit distance in sensor units used for the rotation handle point.
            /// </summary>
            int HandleTolerance
            {
                get { return 5; }
            }
        }

        /// <summary>
        /// Translates all children while the composite interior is dragged.
        /// </summary>
        private class MoveHandle : SolmetorEditHandle
        {
            /// <summary>
            /// Running total of the offset already applied during the current drag, reset at each
            /// start.
            /// </summary>
            private float mAccDeltaX = 0;
            private float mAccDeltaY = 0;
            private readonly SolmetorDisplayableComposite mComposite;
            public MoveHandle(SolmetorDisplayableComposite composite)
            {
                mComposite = composite;
            }

            public override void MouseAdjustStart()
            {
                base.MouseAdjustStart();

                // Reset so a new drag does not subtract offsets from the previous one.
                mAccDeltaX = mAccDeltaY = 0;

                mComposite.UpdateAdjustmentString(CurrentAdjustmentString);
            }

            public override void MouseAdjustStop()
            {
                base.MouseAdjustStop();

                mComposite.UpdateAdjustmentString(null);
            }

            /// <summary>
            /// Uses the composite's own Contains, so the handle hits only in the gaps and padding,
            /// not on a selectable child.
            /// </summary>
            public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                if (mComposite.Contains(mouse, context))
                {
                    return HitTestResult.Interior.Create(this, mouse);
                }
                return null;
            }

            public override SolmetorImageLocation GetLocation(ISolmetorDisplayContext context)
            {
                return Location;
            }

            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // The mouse delta is measured from the drag start, so it is the total intended
                // offset.
                float dx = mouse.Column - originalMouse.Column;
                float dy = mouse.Row - originalMouse.Row;

                // Subtracting what was already applied turns the total into an increment; for
                // example totals of 3 and then 7 translate by 3 and then by 4.
                dx -= mAccDeltaX;
                dy -= mAccDeltaY;

                mComposite.Translate(dx, dy);

                mAccDeltaX += dx;
                mAccDeltaY += dy;
            }

            /// <summary>
            /// The top-left of the unpadded bounding box, floored to whole coordinates, used for
            /// the displayed location.
            /// </summary>
            protected SolmetorImageLocation Location
            {
                get
                {
                    RectangleF bounds = mComposite.BoundingBox;
                    // SolmetorImageLocation takes the row (Y) first and the column (X) second.
                    return new SolmetorImageLocation(Math.Floor(bounds.Y), Math.Floor(bounds.X));
                }
            }

            public override string CurrentAdjustmentString
            {
                get { return String.Format(CultureInfo.CurrentCulture, InSightDisplay.EditableGraphicLocationAdjustmentFormat, FormatPoint(Location)); }
            }

            public override SolmetorEditFlags KeyboardEditMode
            {
                get { return SolmetorEditFlags.Move; }
            }

            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                return Cursors.SizeAll;
            }
        }

        #endregion // Nested Classes

    }
}
