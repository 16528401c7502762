/*
 * Turns a source composite of shape subregions into an editable mask of graphics when the object
 * is built, and turns that mask back into a new composite on request. LoadFromComposite walks the
 * source subregions in order and adds one mask graphic, with its add or subtract flag, for each
 * circle, annulus, polygon or region. It also records which source position each graphic came
 * from. GetComposite pairs each mask graphic with its recorded source position to recover a cell
 * location or fall back to the original subregion.
 */
using System.Collections.Generic;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.InSight;
using Cognex.InSight.Graphic;

namespace Cognex.Telvaren.InSight.Graphics {
  internal class TelvarenInSightDisplayableComposite : TelvarenGraphicMask {
    private readonly SolmetorGraphicCompositeBase _composite;
    /// <summary>
    /// Maps mask index to source subregion position, filled in load order. For source subregions
    /// [circle, other type, polygon] it holds [0, 2].
    /// </summary>
    private readonly List<int> _sourceIndices = new List<int>();
    /// <summary>
    /// The brush is amber and the pen takes the composite's colour. Loading must follow the
    /// _composite assignment because it reads the source subregions.
    /// </summary>
    public TelvarenInSightDisplayableComposite(SolmetorGraphicCompositeBase composite, DrawAxis drawAxis)
      : base(TelvarenBrushes.Amber, TelvarenPen.Get(new TelvarenColor(composite.Color.ToArgb())), TelvarenColors.Empty, drawAxis)
    {
      _composite = composite;
      LoadFromComposite();
    }

    public SolmetorGraphicComposite GetComposite() {
      var graphics = Graphics;
      var additive = Additive;
      // Each slot matches a mask graphic by index; the source subregion is found through the
      // source index recorded when that graphic was loaded.
      var subregions = new SolmetorCompositeSubregion[graphics.Length];
      for (var i = 0; i < graphics.Length; i++) {
        SolmetorCellLocation cellLocation;
        // If the mask now holds more graphics than were loaded from the source, the lookup throws
        // and the composite's own cell location is used instead.
        try {
          cellLocation = _composite.Subregions[SourceIndex(i)].InSightGraphic.CellLocation;
        } catch {
          cellLocation = _composite.CellLocation;
        }
        SolmetorCompositeOperation operation;
        try {
          // If there are fewer additive flags than graphics, the lookup throws and the operation
          // becomes -1 cast to the operation type.
          operation = additive[i] ? SolmetorCompositeOperation.Add : SolmetorCompositeOperation.Subtract;
        } catch {
          operation = (SolmetorCompositeOperation) (-1);
        }
        // The runtime type of the converted graphic selects which subregion constructor overload
        // is called below.
        var graphic = TelvarenInSightConvert.CreateSolmetorGraphic(graphics[i], cellLocation);
        if(graphic is SolmetorGraphicAnnulus) {
          subregions[i] = new SolmetorCompositeSubregion(graphic as SolmetorGraphicAnnulus, operation);
        } else if(graphic is SolmetorGraphicCircle) {
          subregions[i] = new SolmetorCompositeSubregion(graphic as SolmetorGraphicCircle, operation);
        } else if(graphic is SolmetorGraphicPolygon) {
          subregions[i] = new SolmetorCompositeSubregion(graphic as SolmetorGraphicPolygon, operation);
        } else if(graphic is SolmetorGraphicRegion) {
          subregions[i] = new SolmetorCompositeSubregion(graphic as SolmetorGraphicRegion, operation);
        } else {
          // A graphic that cannot be converted keeps the source subregion it was loaded from. If
          // there is none, the slot stays null.
          try {
            subregions[i] = _composite.Subregions[SourceIndex(i)];
          } catch { }
        }
      }
      // The result always takes the source composite's cell location, whatever cell locations the
      // subregions use.
      return new SolmetorGraphicComposite(_composite.CellLocation, subregions, string.Empty);
    }

    /// <summary>
    /// Gives -1 for mask indices past the recorded ones. The lookups that use it in GetComposite
    /// sit inside catch blocks.
    /// </summary>
    private int SourceIndex(int maskIndex) {
      return maskIndex < _sourceIndices.Count ? _sourceIndices[maskIndex] : -1;
    }

    private void LoadFromComposite() {
      var sourceIndex = 0;
      foreach (var sr in _composite.Subregions) {
        // Any operation other than Add is loaded as subtractive.
        var additive = sr.Operation == SolmetorCompositeOperation.Add;
        switch(sr.ShapeType) {
          case SolmetorCompositeShapeType.CircleType:
            var circle = (SolmetorGraphicCircle) sr.InSightGraphic;
            // Both ellipse sizes get the diameter, so radius 5 gives 10 by 10.
            Add(new TelvarenGraphicEllipse(Brush, Pen, new TelvarenEllipse(circle.Center.Column, circle.Center.Row, circle.Radius * 2, circle.Radius * 2)), additive);
            break;
          case SolmetorCompositeShapeType.AnnulusType:
            var annulus = (SolmetorGraphicAnnulus) sr.InSightGraphic;
            Add(new TelvarenGraphicAnnulus(Brush, Pen, new TelvarenAnnulus(new TelvarenVector2F(annulus.Center.Column, annulus.Center.Row), annulus.InnerRadius, annulus.OuterRadius)), additive);
            break;
          case SolmetorCompositeShapeType.PolygonType:
            var poly = (SolmetorGraphicPolygon) sr.InSightGraphic;
            var points = new TelvarenVector2F[poly.Points.Length];
            for (var i = 0; i < points.Length; i++) {
              points[i] = new TelvarenVector2F(poly.Points[i].Column, poly.Points[i].Row);
            }
            Add(new TelvarenGraphicPolygon(Brush, Pen, points), additive);
            break;
          case SolmetorCompositeShapeType.RegionType:
            var regionGraphic = (TelvarenGraphicBase) TelvarenInSightConvert.ToTelvarenGraphic(sr.InSightGraphic, null, null, false);
            // The converted region takes the mask's brush and pen, like the other shapes.
            regionGraphic.Brush = Brush;
            regionGraphic.Pen = Pen;
            Add(regionGraphic, additive);
            break;
          default:
            // Unknown shape types add no graphic and record no index. The counter still advances
            // so later graphics keep their true source positions.
            sourceIndex++;
            continue;
        }
        // The post-increment records the current position, then moves on to the next subregion.
        _sourceIndices.Add(sourceIndex++);
      }
    }
  }
}
