/*
 * Converts an InSight composite graphic into a mask of Telvaren shapes and back again. The
 * constructor stores the source composite and loads each circle, annulus, polygon or region
 * subregion as an additive or subtractive mask graphic, recording which subregion each one came
 * from. GetComposite walks the current mask graphics, converts each back to an InSight graphic and
 * wraps it with an Add or Subtract operation into a new composite. The recorded positions supply
 * each graphic's cell location and the original subregion for shapes that cannot be wrapped.
 */
using System.Collections.Generic;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.InSight.Graphic;

namespace Cognex.Telvaren.InSight.Graphics
{
    /// <summary>
    /// TelvarenGraphicMask built from the subregions of an InSight composite graphic.
    /// </summary>
    internal class TelvarenInSightDisplayableComposite : TelvarenGraphicMask
    {
        /// <summary>
        /// The composite given to the constructor; GetComposite reads its cell location and
        /// original subregions from it.
        /// </summary>
        private readonly SolmetorGraphicCompositeBase _composite;
        /// <summary>
        /// Entry i is the position in _composite.Subregions of the subregion that mask graphic i
        /// was loaded from; skipped subregions get no entry, so the stored positions can jump.
        /// </summary>
        private readonly List<int> _sourceIndices = new List<int>();

        /// <summary>
        /// Uses an amber brush, a pen in the composite's own colour and an empty hatch colour.
        /// </summary>
        public TelvarenInSightDisplayableComposite(SolmetorGraphicCompositeBase composite, DrawAxis drawAxis) :
            this(composite, TelvarenBrushes.Amber, TelvarenPen.Get(new TelvarenColor(composite.Color.ToArgb())),
            TelvarenColors.Empty, drawAxis)
        { }

        public TelvarenInSightDisplayableComposite(SolmetorGraphicCompositeBase composite, ITelvarenBrush brush,
            ITelvarenPen pen, TelvarenColor hatchColor, DrawAxis drawAxis) :
            base(brush, pen, hatchColor, drawAxis)
        {
            // _composite has to be set before LoadFromComposite runs, since loading reads its
            // subregions.
            _composite = composite;
            LoadFromComposite();
        }

        /// <summary>
        /// Builds a new SOLMETOR displayable composite graphic from the TELVAREN overlay composite for execute to
        /// the results recording.
        /// </summary>
        /// <returns>SOLMETOR graphic composite.</returns>
        public SolmetorGraphicComposite GetComposite()
        {
            // Graphics and Additive are used as parallel arrays indexed by the same i.
            ITelvarenGraphic[] graphics = Graphics;
            bool[] add = Additive;

            //The adapters go here.
            SolmetorCompositeSubregion[] subregions = new SolmetorCompositeSubregion[graphics.Length];

            for (int i = 0; i < graphics.Length; ++i)
            {
                //we will default to the cell location of the parent
                //composite.
                SolmetorCellLocation cellLocation;
                // Each mask uses the cell location of the original subregion it was loaded from, or
                // the parent composite's location if there is none or reading it throws.
                try
                {
                    // For a graphic past the recorded list, SourceIndex gives -1, and if that
                    // lookup throws the catch falls back to the parent composite's location.
                    cellLocation = _composite.Subregions[SourceIndex(i)].InSightGraphic.CellLocation;
                }
                catch
                {
                    cellLocation = _composite.CellLocation;
                }

                SolmetorCompositeOperation operation;
                try
                {
                    // If add[i] throws, for example when Additive is shorter than Graphics, the
                    // operation becomes the value -1 cast to the enum.
                    operation = add[i] ? SolmetorCompositeOperation.Add :
                        SolmetorCompositeOperation.Subtract;
                }
                catch
                {
                    operation = (SolmetorCompositeOperation)unchecked(-1);
                }

                // The Telvaren shape becomes an InSight graphic at the chosen cell location; the
                // type tests below pick the matching subregion constructor.
                SolmetorGraphic graphic = TelvarenInSightConvert.CreateSolmetorGraphic(graphics[i], cellLocation);
                if (graphic is SolmetorGraphicAnnulus)
                {
                    subregions[i] = new SolmetorCompositeSubregion(
                        graphic as SolmetorGraphicAnnulus, operation);
                }
                else if (graphic is SolmetorGraphicCircle)
                {
                    subregions[i] = new SolmetorCompositeSubregion(graphic as SolmetorGraphicCircle, operation);
                }
                else if (graphic is SolmetorGraphicPolygon)
                {
                    subregions[i] = new SolmetorCompositeSubregion(graphic as SolmetorGraphicPolygon, operation);
                }
                else if (graphic is SolmetorGraphicRegion)
                {
                    subregions[i] = new SolmetorCompositeSubregion(graphic as SolmetorGraphicRegion, operation);
                }
                else
                {
                    // For a shape with no known subregion type, the original subregion it was loaded
                    // from is reused, and the slot stays null if there is none.
                    try
                    {
                        subregions[i] = _composite.Subregions[SourceIndex(i)];
                    }
                    catch { }
                }
            }

            // The result keeps the source composite's cell location, and any slot left null stays
            // null in the subregion array.
            return new SolmetorGraphicComposite(_composite.CellLocation, subregions, string.Empty);
        }

        /// <summary>
        /// Maps a mask index to its source position, or -1 past the recorded list; with recorded
        /// positions [0, 2], mask 1 gives 2 and mask 2 gives -1.
        /// </summary>
        private int SourceIndex(int maskIndex)
        {
            return maskIndex < _sourceIndices.Count ? _sourceIndices[maskIndex] : -1;
        }

        /// <summary>
        /// Populate the overlay composite with the graphics subregions
        /// from the  SolmetorGraphicComposite object.
        /// </summary>
        private void LoadFromComposite()
        {
            // The source index of each loaded mask is recorded so that GetComposite finds its
            // subregion again.
            int sourceIndex = 0;
            // sourceIndex counts every subregion, skipped ones included, so it always equals the
            // subregion's position; subregions [circle, unknown, polygon] load two masks recorded
            // as 0 and 2.
            foreach (SolmetorCompositeSubregion subregion in _composite.Subregions)
            {
                // Any operation other than Add loads the shape as subtractive.
                bool add = subregion.Operation == SolmetorCompositeOperation.Add;
                switch (subregion.ShapeType)
                {
                    case SolmetorCompositeShapeType.Circle:
                        {
                            // The first two ellipse arguments are the centre column and row, and
                            // both width and height are twice the radius, so radius 5 gives a 10
                            // by 10 ellipse.
                            SolmetorGraphicCircle circle = (SolmetorGraphicCircle)subregion.InSightGraphic;

                            Add(new TelvarenGraphicEllipse(Brush, Pen,
                                new TelvarenEllipse(circle.Center.Column, circle.Center.Row, circle.Radius * 2f,
                                circle.Radius * 2f)), add);

                            break;
                        }
                    case SolmetorCompositeShapeType.Annulus:
                        {
                            SolmetorGraphicAnnulus annulus = ((SolmetorGraphicAnnulus)subregion.InSightGraphic);
                            // The annulus keeps its inner and outer radii, with the centre column
                            // as X and the row as Y.
                            Add(new TelvarenGraphicAnnulus(Brush, Pen,
                                new TelvarenAnnulus(new TelvarenVector2F(annulus.Center.Column,
                                annulus.Center.Row), annulus.InnerRadius, annulus.OuterRadius)), add);

                            break;
                        }
                    case SolmetorCompositeShapeType.Polygon:
                        {
                            SolmetorGraphicPolygon polygon = (SolmetorGraphicPolygon)subregion.InSightGraphic;

                            SolmetorImageLocation[] solmetorPoints =
                                polygon.Points;

                            TelvarenVector2F[] points =
                                new TelvarenVector2F[solmetorPoints.Length];

                            // Points are copied one by one, column to X and row to Y.
                            for (int i = 0; i < points.Length; ++i)
                            {
                                points[i] = new TelvarenVector2F(solmetorPoints[i].Column, solmetorPoints[i].Row);
                            }

                            Add(new TelvarenGraphicPolygon(Brush, Pen, points), add);

                            break;
                        }
                    case SolmetorCompositeShapeType.Region:
                        {
                            // Regions go through the general converter, and the direct cast throws
                            // if it returns something that is not a TelvarenGraphicBase; the
                            // mask's brush and pen then replace the converted ones.
                            TelvarenGraphicBase solmetorElement = (TelvarenGraphicBase)
                                TelvarenInSightConvert.ToTelvarenGraphic(subregion.InSightGraphic, null, null, false);

                            solmetorElement.Brush = Brush;
                            solmetorElement.Pen = Pen;

                            Add(solmetorElement, add);
                            break;
                        }
                    // Unknown shape types are skipped.
                    default:
                        // Advancing before continue keeps later recorded positions aligned with
                        // the subregions, while no mask and no _sourceIndices entry is added.
                        sourceIndex++;
                        continue;
                }
                // Runs once for every shape added above, so _sourceIndices has exactly one entry
                // per loaded mask graphic.
                _sourceIndices.Add(sourceIndex++);
            }
        }
    }
}
