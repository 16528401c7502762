/*
 * Converts Solmetor cell locations, cell ranges, images and graphics into their Telvaren
 * counterparts, and converts some Telvaren graphics back into Solmetor graphics. Cell and point
 * conversions swap the order of the two coordinates, and images get a clipping rectangle shifted
 * half a pixel from their cropped region. ToTelvarenGraphic checks the graphic's runtime type,
 * builds either a Telvaren shape or an SDK displayable that is wrapped afterwards, then applies
 * label, font, scale mode, draw order and edit flags. Unless forceUnique is set, the result is
 * cached in the graphic's Ext. Image graphics have their color map reapplied from cell tags and
 * get an optional mask before they are wrapped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Cognex.Telvaren.Data;
using Cognex.InSight;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging.Implementation;
using System.Linq;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.InSight.Graphics;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Graphic;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.Telvaren.InSight.CellContent;

namespace Cognex.Telvaren.InSight
{
    /// <summary>
    /// A static class with no state of its own. The only state it reads or writes belongs to the
    /// objects passed in: a graphic's Ext cache, an image's applied color map and transparent
    /// color, and the cell and tag collections.
    /// </summary>
    public static class TelvarenInSightConvert
    {
        #region Cell

        /// <summary>
        /// Builds the location from (Column, Row), so converting with ToSolmetorCellLocation gives back
        /// the same cell.
        /// </summary>
        public static TelvarenTableLocation ToTelvarenTableLocation(SolmetorCellLocation loc)
        {
            return new TelvarenTableLocation(loc.Column, loc.Row); // NOTE - Row and Column values are flipped in this conversion
        }
        /// <summary>
        /// The reverse of ToTelvarenTableLocation. It passes the Telvaren Row and Column back in
        /// the order the Solmetor constructor takes them, so a location converted there and back
        /// names the same cell.
        /// </summary>
        public static SolmetorCellLocation ToSolmetorCellLocation(TelvarenTableLocation loc)
        {
            return new SolmetorCellLocation(loc.Row, loc.Column); // NOTE - Row and Column values are flipped in this conversion
        }

        /// <summary>
        /// Converts both corners of the range separately, so each corner goes through the same
        /// coordinate swap as a single location.
        /// </summary>
        public static TelvarenTableRange ToTelvarenTableRange(SolmetorCellRange rng)
        {
            return new TelvarenTableRange(ToTelvarenTableLocation(rng.Location),
                                     ToTelvarenTableLocation(rng.LastLocation));
        }
        /// <summary>
        /// Unlike ToTelvarenTableRange, this builds the Solmetor range from a start corner plus row
        /// and column counts rather than two corners. For example, a range starting at row 2,
        /// column 3 that spans 4 rows and 5 columns becomes SolmetorCellRange(2, 3, 4, 5).
        /// </summary>
        public static SolmetorCellRange ToSolmetorCellRange(TelvarenTableRange rng)
        {
            return new SolmetorCellRange(rng.Location.Row,
                                    rng.Location.Column,
                                    rng.Rows,
                                    rng.Columns);
        }
        #endregion

        #region Image

        /// <summary>
        /// The argument must be a SolmetorImage whose Buffer is an ITelvarenImageBuffer, or the casts
        /// throw.
        /// </summary>
        public static ITelvarenImage ToTelvarenImage(object image)
        {
            SolmetorImage solmetorImg = (SolmetorImage)image; // cast to the solmetor specific type

            ITelvarenImageBuffer nativeBuff = (ITelvarenImageBuffer)solmetorImg.Buffer; // get the native image type

            // The native storage is only kept when it is itself an image buffer. Any other storage
            // is handed back through ReleaseNativeStorage, and the outer buffer is used instead.
            object nativebuffer = nativeBuff.GetNativeStorage();

            if (nativebuffer is ITelvarenImageBuffer)
            { // if the ptr is a image buffer, return it, else release the storage

                nativeBuff = (ITelvarenImageBuffer)nativebuffer;
            }
            else
            { // release, but use the generic buffer because we need to return it
                nativeBuff.ReleaseNativeStorage(nativebuffer);
            }

            // The cropped region sets where the image sits. Its pixel size comes from the image's
            // Width and Height instead.
            Rectangle cropReg = solmetorImg.CroppedRegion; // the cropped region

            // convert the image boundaries based on the cropped region and the SOLMETOR origin

            var clippingRegion = new TelvarenRectangleF(cropReg.X - 0.5f,
                                                   cropReg.Y - 0.5f,
                                                   cropReg.Width,
                                                   cropReg.Height);

            // The orientation is always Normal here, and the frame starts at 0, 0 with the image's
            // full width and height. The image-graphic branch of ToTelvarenGraphic differs on both
            // points.
            var telvarenImg = new TelvarenImage(clippingRegion,
                              TelvarenCoordinateOrientation.Normal, 
                              nativeBuff,
                              new TelvarenRectangle(0,
                                               0,
                                               solmetorImg.Width,
                                               solmetorImg.Height));

            return telvarenImg;
        }

        #region Graphics

        /// <summary>
        /// Input order is kept. Any graphic that converts to null is dropped, so the result can be
        /// shorter than the input, and an empty input gives an empty array.
        /// </summary>
        public static ITelvarenGraphic[] ToTelvarenGraphics(SolmetorGraphic[] graphics,
                                                  SolmetorCellCollection cells,
                                                  SolmetorCellTagCollection cellTags,
                                                  bool forceUnique)
        {
            var telvarenGraphics = new List<ITelvarenGraphic>();

            foreach (var graphic in graphics)
            {
                // Each element goes through the same Ext cache rule as a single call. With
                // forceUnique false, a graphic already converted returns its earlier Telvaren
                // object.
                var telvarenGraphic = ToTelvarenGraphic(graphic, cells, cellTags, forceUnique);

                if (telvarenGraphic != null)
                {
                    telvarenGraphics.Add(telvarenGraphic);
                }
            }
            return telvarenGraphics.ToArray();
        }

        /// <summary>
        /// Returns null for unknown types and for types with an empty branch, such as edge profiles
        /// and histograms. Label, font, scale, draw order and edit flags are applied last, and only
        /// to TelvarenGraphicBase results.
        /// </summary>
        public static ITelvarenGraphic ToTelvarenGraphic(SolmetorGraphic graphic,
                                                          SolmetorCellCollection cells,
                                                          SolmetorCellTagCollection cellTags,
                                                          bool forceUnique)
        {
            // With forceUnique false, a graphic whose Ext is already set is returned as is, before
            // any formatting runs. The cast throws if Ext holds an object that is not an
            // ITelvarenGraphic.
            ITelvarenGraphic telvarenGraphic = null;
            if (!forceUnique)
            {
                // a graphic can only be assigned to one telvaren graphic at a time or recursive
                // graphics will happen
                telvarenGraphic = (ITelvarenGraphic)graphic.Ext;
                if (telvarenGraphic != null)
                {
                    return telvarenGraphic;
                }
            }

            SolmetorDisplayableGraphic solmetorDisplayableGraphic = null;
            // The cell tag is looked up at the graphic's own cell location. With no tag collection
            // or no tag, there is no cell format, and the default font and Screen1X scale are
            // used.
            SolmetorCellTag cellTag = cellTags == null ? null : cellTags[graphic.CellLocation];
            SolmetorCellFormat cellFormat = cellTag == null ? null : SolmetorCellFormat.FromTag(cellTag);
            ITelvarenFont font;
            TelvarenTextScaleMode textScaleMode;
            // Label colors start as the graphic's color on a transparent background. Some branches
            // below override them, and the final label is shown only if at least one of the two is
            // not transparent.
            Color foreColor, backColor = Color.Transparent;
            // This is only an offset added to the draw order for ZOrder, not a pen width. It stays
            // 0 everywhere except the image branch.
            int lineWidth = 0;
            if (cellFormat == null)
            {
                font = TelvarenFonts.SansSerif1;
                textScaleMode = TelvarenTextScaleMode.Screen1X;
            }
            else
            {
                // The font comes from the Telvaren drawing-format view of the cell format. Any
                // text scale mode not listed falls back to Screen1X.
                font = ((ITelvarenDrawingFormat)new TelvarenInSightCellFormat(cellFormat)).Font;
                textScaleMode = cellFormat.TextScaleMode switch
                {
                    SolmetorCellFormat.TextScaleModeType.Screen1XScale => TelvarenTextScaleMode.Screen1X,
                    SolmetorCellFormat.TextScaleModeType.Screen2XScale => TelvarenTextScaleMode.Screen2X,
                    SolmetorCellFormat.TextScaleModeType.PrintScale => TelvarenTextScaleMode.Print,
                    _ => TelvarenTextScaleMode.Screen1X,
                };

            }
            foreColor = graphic.Color;

            // The types are checked in order and the first match wins. A graphic type that derives
            // from a type tested earlier therefore takes that earlier branch.
            if (graphic is SolmetorGraphicRegion)
            {
                var rgnGraphic = (SolmetorGraphicRegion)graphic;
                // The pen width comes from the cell format's LineWidth, or 1 when there is no
                // format. The circle, point, annulus and polygon branches use the same rule.
                int width = cellFormat == null ? 1 : cellFormat.LineWidth;
                telvarenGraphic = new TelvarenGraphicFlexRegion(null,
                                                      TelvarenPen.Get(rgnGraphic.Color, width),
                                                      new TelvarenFlexRegion(
                                                          (TelvarenVector2F)(PointF)rgnGraphic.Location,
                                                          new TelvarenVector2F(rgnGraphic.Width, rgnGraphic.Height),
                                                          rgnGraphic.Angle,
                                                          rgnGraphic.Curve));
                // Regions use their own label colors instead of the defaults.
                backColor = rgnGraphic.LabelBackColor;
                foreColor = rgnGraphic.LabelForeColor;
                ((TelvarenGraphicBase)telvarenGraphic).EditFlags = ToTelvarenGraphicChangeMode(rgnGraphic.EditFlags);
                // resizable regions also get editable points
                if ((((TelvarenGraphicBase)telvarenGraphic).EditFlags & TelvarenGraphicChangeMode.Resizable) != 0)
                {
                    ((TelvarenGraphicBase)telvarenGraphic).EditFlags |= TelvarenGraphicChangeMode.StyleableAnchor | TelvarenGraphicChangeMode.StyleableEditableSize | TelvarenGraphicChangeMode.StyleableEditablePoint | TelvarenGraphicChangeMode.EditPoint;
                }
            }
            else if (graphic is SolmetorGraphicText)
            {
                // A null back brush, chosen when BackColor is empty, means the text has no
                // background fill. The zero-sized rectangle fixes only the top-left anchor, at
                // Column, Row.
                var textGraphic = (SolmetorGraphicText)graphic;
                TelvarenBrush backbrush = textGraphic.BackColor.IsEmpty ? null : TelvarenBrush.Get(textGraphic.BackColor);
                telvarenGraphic = new TelvarenGraphicText(TelvarenBrush.Get(textGraphic.Color), null, backbrush, textGraphic.Label, font, new TelvarenRectangleF(textGraphic.Location.Column, textGraphic.Location.Row, 0, 0), true, new TelvarenStringFormat(TelvarenHorizontalAlignment.Left, TelvarenVerticalAlignment.Top, TelvarenStringFormatFlags.None));

                // Both label colors are set to transparent, so this text graphic gets no separate
                // label; its text is already drawn by the graphic itself.
                backColor = Color.Transparent;
                foreColor = Color.Transparent;
            }
            else if (graphic is SolmetorGraphicBlob)
            {
                // Blob, masked region, polyline path and composite graphics each get a dedicated
                // Telvaren wrapper. They skip the SDK displayable path below.
                telvarenGraphic = new TelvarenInSightGraphicBlob((SolmetorGraphicBlob)graphic);
            }
            else if (graphic is SolmetorGraphicMaskedRegion)
            {
                telvarenGraphic = new TelvarenInSightDisplayableMaskedRegion((SolmetorGraphicMaskedRegion)graphic);
            }
            else if (graphic is SolmetorGraphicPolylinePath)
            {
                telvarenGraphic = new TelvarenInSightDisplayablePolylinePath((SolmetorGraphicPolylinePath)graphic);
            }
            else if (graphic is SolmetorGraphicCompositeBase)
            {
                telvarenGraphic = new TelvarenInSightDisplayableComposite((SolmetorGraphicCompositeBase)graphic);
            }
            else if (graphic is SolmetorGraphic4Side)
            {
                // The SDK displayable types in this group are built into solmetorDisplayableGraphic and
                // wrapped after the type checks.
                solmetorDisplayableGraphic = new SolmetorDisplayable4Side((SolmetorGraphic4Side)graphic);
            }
            else if (graphic is SolmetorGraphicArc)
            {
                solmetorDisplayableGraphic = new SolmetorDisplayableArc((SolmetorGraphicArc)graphic);
            }
            else if (graphic is SolmetorGraphicBlobProperties)
            {
                // Blob properties are shown through the SDK chain displayable.
                solmetorDisplayableGraphic = new SolmetorDisplayableChain((SolmetorGraphicBlobProperties)graphic);
            }
            else if (graphic is SolmetorGraphicCircle)
            {
                var circleGraphic = (SolmetorGraphicCircle)graphic;
                // The ellipse is centered at Column, Row, which is the same X, Y order used by
                // Solmetor2Telvaren.
                int width = cellFormat == null ? 1 : cellFormat.LineWidth;
                // The ellipse takes a diameter, so radius 5 gives a 10 by 10 ellipse.
                // CreateSolmetorGraphic halves Size.X to get the radius back.
                telvarenGraphic = new TelvarenGraphicEllipse(null,
                                                   TelvarenPen.Get(circleGraphic.Color, width),
                                                   new TelvarenEllipse(circleGraphic.Center.Column,
                                                                  circleGraphic.Center.Row,
                                                                  circleGraphic.Radius * 2,
                                                                  circleGraphic.Radius * 2));
            }
            else if (graphic is SolmetorGraphicPatternMatch)
            {
                solmetorDisplayableGraphic = new SolmetorDisplayablePatMaxModel((SolmetorGraphicPatternMatch)graphic);
            }
            else if (graphic is SolmetorGraphicCross)
            {
                solmetorDisplayableGraphic = new SolmetorDisplayableCross((SolmetorGraphicCross)graphic);
            }
            else if (graphic is SolmetorGraphicEdgeProfile)
            {
            }
            else if (graphic is SolmetorGraphicFixture)
            {
                solmetorDisplayableGraphic = new SolmetorDisplayableFixture((SolmetorGraphicFixture)graphic);
            }
            else if (graphic is SolmetorGraphicHistogram)
            {
            }
            else if (graphic is SolmetorGraphicLine)
            {
                solmetorDisplayableGraphic = new SolmetorDisplayableLine((SolmetorGraphicLine)graphic);
            }
            else if (graphic is SolmetorGraphicOffset)
            {
                solmetorDisplayableGraphic = new SolmetorDisplayableOffset((SolmetorGraphicOffset)graphic);
            }
            else if (graphic is SolmetorGraphicPoint)
            {
                var ptGraphic = (SolmetorGraphicPoint)graphic;
                int width = cellFormat == null ? 1 : cellFormat.LineWidth;
                // Unlike the other shape branches, the point's pen color is read from the base
                // graphic's Color rather than from the cast object.
                telvarenGraphic = new TelvarenGraphicPoint(null,
                                                 TelvarenPen.Get(graphic.Color, width),
                                                 Solmetor2Telvaren(ptGraphic.Location));
            }
            else if (graphic is SolmetorGraphicPolyline)
            {
                // The polyline displayable takes its normal and selected colors from the graphic's
                // Color and HighlightColor. It is then wrapped like the other SDK displayables.
                solmetorDisplayableGraphic = new SolmetorDisplayablePolyline((SolmetorGraphicPolyline)graphic);
                solmetorDisplayableGraphic.Color = graphic.Color;
                solmetorDisplayableGraphic.SelectedColor = graphic.HighlightColor;
            }
            else if (graphic is SolmetorGraphicAnnulus)
            {
                var annulusGraphic = graphic as SolmetorGraphicAnnulus;
                int width = cellFormat == null ? 1 : cellFormat.LineWidth;
                // The annulus keeps the inner and outer radii unchanged; only the center goes
                // through the Column, Row to X, Y conversion.
                telvarenGraphic = new TelvarenGraphicAnnulus(null,
                                                   TelvarenPen.Get(graphic.Color, width),
                                                   new TelvarenAnnulus(Solmetor2Telvaren(annulusGraphic.Center),
                                                                  annulusGraphic.InnerRadius,
                                                                  annulusGraphic.OuterRadius));
            }
            else if (graphic is SolmetorGraphicPolygon)
            {
                var polyGraphic = (SolmetorGraphicPolygon)graphic;
                int width = cellFormat == null ? 1 : cellFormat.LineWidth;
                // Points are copied one by one into a new array, so the polygon does not share the
                // Solmetor point array.
                var solmetorPts = polyGraphic.Points;
                var telvarenPtArray = new TelvarenVector2F[solmetorPts.Length];
                for (int i = 0; i < telvarenPtArray.Length; ++i)
                {
                    telvarenPtArray[i] = Solmetor2Telvaren(solmetorPts[i]);
                }
                telvarenGraphic = new TelvarenGraphicPolygon(null,
                                                   TelvarenPen.Get(graphic.Color, width),
                                                   telvarenPtArray);
                // Label adjustments happen only when a cell collection is supplied and the
                // graphic's cell passes IsTrainOCRMaxFontButton.
                if (cells != null)
                {
                    // Label placement is the absolute value of the graphic Id minus 4; for
                    // example, Id -6 gives placement 2. Each of the three exact colors checked
                    // below then maps to its own label back and fore colors, and any other color
                    // keeps the default label colors.
                    if (TelvarenInSightCellContent.IsTrainOCRMaxFontButton(cells[graphic.CellLocation]))
                    {
                        ((TelvarenGraphicPolygon)telvarenGraphic).LabelPlacement = Math.Abs(graphic.Id) - 4;
                        if (polyGraphic.Color == Color.FromArgb(0, 0x80, 0))
                        {
                            backColor = Color.FromArgb(0, 255, 0);
                            foreColor = Color.Black;
                        }
                        else if (polyGraphic.Color == Color.FromArgb(0x80, 0, 0))
                        {
                            backColor = Color.FromArgb(255, 0, 0);
                            foreColor = Color.White;
                        }
                        else if (polyGraphic.Color == Color.FromArgb(0x80, 0x80, 0))
                        {
                            backColor = Color.Yellow;
                            foreColor = Color.Black;
                        }
                    }
                }
            }
            else if (graphic is SolmetorGraphicImage)
            {
                var imgGraphic = graphic as SolmetorGraphicImage;

                // A graphic with no image leaves telvarenGraphic null, so the method returns null
                // without tracing an error.
                if (imgGraphic.Image != null)
                {
                    // The color map is applied to the image before its buffer is read. This way
                    // the converted colors are in the buffer that gets wrapped.
                    ColorMapGraphicImage(imgGraphic, cells, cellTags);

                    var nativeBuff = (ITelvarenImageBuffer)imgGraphic.Image.Buffer; // get the native image type

                    object nativebuffer = nativeBuff.GetNativeStorage();

                    // The same native-storage rule as ToTelvarenImage: storage that is a buffer
                    // replaces the outer buffer, and anything else is released.
                    if (nativebuffer is ITelvarenImageBuffer)
                    { // if the ptr is a image buffer, return it, else release the storage

                        nativeBuff = (ITelvarenImageBuffer)nativebuffer;
                    }
                    else
                    { // release, but use the generic buffer because we need to return it
                        nativeBuff.ReleaseNativeStorage(nativebuffer);
                    }

                    Rectangle cropReg = imgGraphic.Image.CroppedRegion; // the cropped region

                    // convert the image boundaries based on the cropped region and the SOLMETOR origin

                    var clippingRegion = new TelvarenRectangleF(cropReg.X - 0.5f, cropReg.Y - 0.5f,
                                                       cropReg.Width, cropReg.Height);

                    // Unlike ToTelvarenImage, this keeps the image's own orientation and uses the
                    // buffer's size as the frame.
                    var telvarenImg = new TelvarenImage(clippingRegion, imgGraphic.Image.Orientation, nativeBuff, new TelvarenRectangle(nativeBuff.Size));
                    
                    // The mask is looked up through cell tags and may be null. It is passed to
                    // TelvarenGraphicImage alongside the image.
                    var mask = GetMask(imgGraphic, cells, cellTags);

                    // Without a Solmetor clipping region, the image gets the empty flex region.
                    TelvarenFlexRegion telvarenClippingRegion = TelvarenFlexRegion.Empty;
                    SolmetorGraphicRegion solmetorClippingReegion = imgGraphic.Image.ClippingRegion;
                    if (solmetorClippingReegion != null)
                    {
                        telvarenClippingRegion = new TelvarenFlexRegion(
                             (TelvarenVector2F)(PointF)solmetorClippingReegion.Location,
                             new TelvarenVector2F(solmetorClippingReegion.Width, solmetorClippingReegion.Height),
                             solmetorClippingReegion.Angle,
                             solmetorClippingReegion.Curve);
                    }

                    // A TransparentColor of Color.Transparent means no transparency brush, so a
                    // null brush is passed. Any other color becomes a brush for that color.
                    telvarenGraphic = new TelvarenGraphicImage(telvarenImg, telvarenClippingRegion, imgGraphic.TransparentColor == Color.Transparent 
                                                                    ? null 
                                                                    : TelvarenBrush.Get(imgGraphic.TransparentColor), mask);
                    // With this offset, ZOrder is one below the draw order, clamped at 0. An image
                    // with draw order 5 gets ZOrder 4, while other graphics with draw order 5 get
                    // 5.
                    lineWidth = -1;// this will flip the ordering of the mask and the graphiimage
                }
            }
            else if (graphic is SolmetorGraphicFilledBox)
            {
                var boxGraphic = (SolmetorGraphicFilledBox)graphic;
                // The filled box uses the box color for both the brush and a width-0 pen, and
                // takes its own label colors like a region.
                telvarenGraphic = new TelvarenGraphicFlexRegion(TelvarenBrush.Get(boxGraphic.Color),
                                                      TelvarenPen.Get(boxGraphic.Color, 0),
                                                      new TelvarenFlexRegion(
                                                          (TelvarenVector2F)(PointF)boxGraphic.Location,
                                                          new TelvarenVector2F(boxGraphic.Width, boxGraphic.Height),
                                                          boxGraphic.Angle,
                                                          boxGraphic.Curve));
                foreColor = boxGraphic.LabelForeColor;
                backColor = boxGraphic.LabelBackColor;
            }
            else if (graphic is SolmetorGraphicDefectPoints)
            {
                var dgitGraphic = (SolmetorGraphicDefectPoints)graphic;
                int width = cellFormat == null ? 1 : cellFormat.LineWidth;
                // The defect, edge and extreme point branches build the same kind of polygon from
                // GetPoints. Defect and edge pass identical final arguments (false, true, 0.4f),
                // while extreme points pass false, false, 0.8f.
                var solmetorPts = dgitGraphic.GetPoints();
                var telvarenPtArray = new TelvarenVector2F[solmetorPts.Length];
                for (int i = 0; i < telvarenPtArray.Length; ++i)
                {
                    telvarenPtArray[i] = Solmetor2Telvaren(solmetorPts[i]);
                }
                telvarenGraphic = new TelvarenGraphicPolygon(null,
                                                   TelvarenPen.Get(graphic.Color, width),
                                                   telvarenPtArray, false, true, 0.4f);
            }
            else if (graphic is SolmetorGraphicEdgePoints)
            {
                var edgeGraphic = (SolmetorGraphicEdgePoints)graphic;
                int width = cellFormat == null ? 1 : cellFormat.LineWidth;
                var solmetorPts = edgeGraphic.GetPoints();
                var telvarenPtArray = new TelvarenVector2F[solmetorPts.Length];
                for (int i = 0; i < telvarenPtArray.Length; ++i)
                {
                    telvarenPtArray[i] = Solmetor2Telvaren(solmetorPts[i]);
                }
                telvarenGraphic = new TelvarenGraphicPolygon(null,
                                                   TelvarenPen.Get(graphic.Color, width),
                                                   telvarenPtArray, false, true, 0.4f);
            }
            else if (graphic is SolmetorGraphicExtremePoints)
            {
                var extremeGraphic = (SolmetorGraphicExtremePoints)graphic;
                int width = cellFormat == null ? 1 : cellFormat.LineWidth;
                var solmetorPts = extremeGraphic.GetPoints();
                var telvarenPtArray = new TelvarenVector2F[solmetorPts.Length];
                for (int i = 0; i < telvarenPtArray.Length; ++i)
                {
                    telvarenPtArray[i] = Solmetor2Telvaren(solmetorPts[i]);
                }
                telvarenGraphic = new TelvarenGraphicPolygon(null,
                                                   TelvarenPen.Get(graphic.Color, width),
                                                   telvarenPtArray, false, false, 0.8f);
            }
            else
            {
                // An unknown type returns before the Ext cache is written, so the next call with
                // the same graphic tries the conversion again.
                TelvarenTrace.TraceError("Unknown graphic type " + graphic.GetType().Name + " in GetDisplayableGraphic");
                return null;
            }

            if (solmetorDisplayableGraphic != null)
            { // wrap the displayablegraphic
                // The wrapper gets the original graphic and the cell tags as well as the SDK
                // displayable. Its result then goes through the same labeling below if it is a
                // TelvarenGraphicBase.
                telvarenGraphic = new TelvarenInSightDisplayableGraphicWrapper(solmetorDisplayableGraphic, graphic, cellTags);
            }

            if (telvarenGraphic != null)
            {

                var telvarenGraphicBase = telvarenGraphic as TelvarenGraphicBase;
                if (telvarenGraphicBase != null)
                {
                    // The label text is the graphic's Label unless both label colors are
                    // transparent, as they are for text graphics.
                    telvarenGraphicBase.LabelText = (foreColor == Color.Transparent && backColor == Color.Transparent) ? null : graphic.Label;
                    telvarenGraphicBase.LabelForeColor = foreColor;
                    telvarenGraphicBase.LabelBackColor = backColor;
                    telvarenGraphicBase.LabelFont = font;
                    telvarenGraphicBase.LabelScaleMode = textScaleMode;
                    // Math.Max keeps ZOrder at 0 or above. With draw order 0 and the image offset
                    // of -1, the result is 0 rather than -1.
                    telvarenGraphicBase.ZOrder = Math.Max(0, graphic.GetDrawOrder() + lineWidth); // force zorderjust after the Draw order for the graphic

                    // For graphics that implement ISolmetorEditableDisplayGraphic, this assignment
                    // runs after the region branch set its flags. It replaces those flags with a
                    // fresh conversion.
                    if (graphic is ISolmetorEditableDisplayGraphic)
                    {
                        telvarenGraphicBase.EditFlags = ToTelvarenGraphicChangeMode(((ISolmetorEditableDisplayGraphic)graphic).EditFlags);
                    }
                }

                // Only successful conversions are cached. Calls with forceUnique true neither read
                // nor write Ext, so each such call builds a new object.
                if (!forceUnique)
                {
                    // a graphic can only be assigned to one telvaren graphic at a time or recursive
                    // graphics will happen
                    graphic.Ext = telvarenGraphic;
                }
            }
            return telvarenGraphic;
        }
        /// <summary>
        /// First undoes the color map recorded on the image, then looks up a color map array tag at
        /// the graphic's cell and applies the selected map. Without a cell tag collection or a
        /// matching tag, the image is left with no map applied.
        /// </summary>
        public static void ColorMapGraphicImage(SolmetorGraphicImage gimg, SolmetorCellCollection cells, SolmetorCellTagCollection cellTags)
        {
            if (gimg == null || gimg.Image == null) return;
            ColorMapGraphicImage(gimg, gimg.Image.AppliedColorMap as SolmetorColorMap, true);
            if (cellTags == null) return;
            var cellLoc = gimg.CellLocation;
            var tag = cellTags[cellLoc];
            var cmTag = SolmetorColorMapArrayTag.FromTag(tag);
            if (cmTag == null) return;
            int index;
            // A null index selects the first map. An offset index reads another cell, relative to
            // this one: a list box cell gives its Value, and any other cell has its text parsed. A
            // text that does not parse falls back to map 0.
            if (cmTag.Index == null)
            {
                index = 0;
            }
            else if (cmTag.Index is SolmetorCellLocationOffset)
            {
                SolmetorCellLocation idxLoc = ((SolmetorCellLocationOffset)cmTag.Index).Apply(cellLoc);
                SolmetorCell cell = cells[idxLoc];
                var listCell = cell as SolmetorCellListBox;
                if (listCell != null)
                {
                    index = listCell.Value;
                }
                else
                {
                    try
                    {
                        index = int.Parse(cell.Text);
                    }
                    catch
                    {
                        index = 0; // just use the first colormap
                    }
                }
            }
            else
            {
                // Any other index object is cast straight to int. A failed cast falls back to map
                // 0.
                try
                {
                    index = (int)cmTag.Index;
                }
                catch
                {
                    index = 0; // just use the first colormap
                }
            }
            // Indexes past the end are clamped to the last map. With 3 maps, index 5 selects map
            // 2, while index 1 is used as is.
            var cm = cmTag.SafeGetColorMap(Math.Min(index, cmTag.ColorMaps.Count() - 1));
            ColorMapGraphicImage(gimg, cm, false);
        }
        /// <summary>
        /// With reverse false, applies each From to To entry to the image and records the map in
        /// AppliedColorMap. With reverse true, converts To back to From, clears TransparentColor
        /// and AppliedColorMap, and so undoes an earlier forward pass.
        /// </summary>
        static void ColorMapGraphicImage(SolmetorGraphicImage gimg, SolmetorColorMap colorMap, bool reverse)
        {
            // A null or empty map returns early, so AppliedColorMap is left as it was.
            if (colorMap == null || colorMap.Count == 0) return;
            foreach (var entry in colorMap)
            {
                try
                {
                    var to = entry.To;
                    // Entries whose target has alpha 0 do not convert pixels. Instead they make
                    // the source color the image's transparent color, or reset it when reversing.
                    if (to.A == 0) // means transparent - set transparentColor property
                    {
                        gimg.TransparentColor = reverse
                            ? System.Drawing.Color.Transparent
                            : entry.From;
                    }
                    else
                    {
                        if (reverse)
                        {
                            gimg.Image.ConvertColors(entry.To, entry.From);
                        }
                        else
                        {
                            gimg.Image.ConvertColors(entry.From, entry.To);
                        }
                    }
                }
                catch { }
            }
            gimg.Image.AppliedColorMap = reverse ? null : (object)colorMap;
        }
        /// <summary>
        /// Builds a mask only when the image cell's tag is a location offset tag with ID "mask".
        /// The offset applied to the image cell must point at an edit composite cell, whose
        /// subregions become the mask composite. Every other case, and any exception, gives null.
        /// </summary>
        static ITelvarenGraphic GetMask(SolmetorGraphicImage gimg, SolmetorCellCollection cells, SolmetorCellTagCollection cellTags)
        {
            if (gimg == null || gimg.Image == null)
                return null;

            try
            {
                SolmetorCellLocation cellLoc = gimg.CellLocation;
                var tag = cellTags[cellLoc];
                if (tag == null)
                    return null;

                SolmetorCellLocationOffsetTag solmetorMaskTag = SolmetorCellLocationOffsetTag.FromTag(tag);
                if (solmetorMaskTag == null || solmetorMaskTag.ID != "mask")
                    return null;

                SolmetorCellLocation maskLoc = solmetorMaskTag.Offset.Apply(cellLoc);
                SolmetorCellEditComposite cgm = cells[maskLoc] as SolmetorCellEditComposite;

                if (cgm == null)
                    return null;

                // The composite is placed at the image's cell location, not at the mask cell, and
                // has an empty label.
                var solmetorMask = new SolmetorGraphicComposite(cellLoc, cgm.Subregions, string.Empty);
                return new TelvarenInSightDisplayableComposite(solmetorMask, null, null, TelvarenColors.Empty);
            }
            catch { }

            return null;
        }

        /// <summary>
        /// A few exact flag combinations map to fixed results first. Any other value is built bit
        /// by bit below; for example, AllowMove plus AllowRotation gives Moveable,
        /// MoveableByEditHandle and Rotable.
        /// </summary>
        public static TelvarenGraphicChangeMode ToTelvarenGraphicChangeMode(SolmetorEditFlags flags)
        {
            switch (flags)
            {
                // The exact move, resize and rotate combination yields no by-edit-handle flags,
                // while move plus resize without rotation does include them.
                case (SolmetorEditFlags.AllowMove | SolmetorEditFlags.AllowResize | SolmetorEditFlags.AllowRotation): return TelvarenGraphicChangeMode.Moveable | TelvarenGraphicChangeMode.Resizable | TelvarenGraphicChangeMode.Rotable;
                case (SolmetorEditFlags.AllowMove | SolmetorEditFlags.AllowResize): return TelvarenGraphicChangeMode.Moveable | TelvarenGraphicChangeMode.Resizable | TelvarenGraphicChangeMode.MoveableByEditHandle | TelvarenGraphicChangeMode.ResizableByEditHandle;
                case SolmetorEditFlags.AllowMove: return TelvarenGraphicChangeMode.Moveable | TelvarenGraphicChangeMode.MoveableByEditHandle;
                case SolmetorEditFlags.None: return TelvarenGraphicChangeMode.None;
                case (SolmetorEditFlags.AllowMove | SolmetorEditFlags.AllowResize | SolmetorEditFlags.AllowRotation | SolmetorEditFlags.AllowBaseline): return TelvarenGraphicChangeMode.Moveable | TelvarenGraphicChangeMode.Resizable | TelvarenGraphicChangeMode.Rotable | TelvarenGraphicChangeMode.BaselineRotate;
            }
            // Each set Solmetor bit adds its Telvaren flags with OR. Flags named by several bits,
            // such as EditPoint or StyleableEditableSize, still appear only once.
            var cnxflags = TelvarenGraphicChangeMode.None;
            if ((flags & SolmetorEditFlags.AllowBaselineMove) != 0) cnxflags |= TelvarenGraphicChangeMode.BaselineTranslate;
            if ((flags & SolmetorEditFlags.AllowBaseline) != 0) cnxflags |= TelvarenGraphicChangeMode.BaselineRotate;
            if ((flags & SolmetorEditFlags.AllowBaseline) != 0) cnxflags |= TelvarenGraphicChangeMode.StyleableAnchor | TelvarenGraphicChangeMode.EditPoint;
            if ((flags & SolmetorEditFlags.AllowAnchor) != 0) cnxflags |= TelvarenGraphicChangeMode.StyleableAnchor | TelvarenGraphicChangeMode.StyleableEditableSize;
            if ((flags & SolmetorEditFlags.AllowSlant) != 0) cnxflags |= TelvarenGraphicChangeMode.StyleableEditableSize | TelvarenGraphicChangeMode.StyleableEditablePoint;
            if ((flags & SolmetorEditFlags.AllowBaselineMove) != 0) cnxflags |= TelvarenGraphicChangeMode.StyleableEditablePoint | TelvarenGraphicChangeMode.EditPoint;
            if ((flags & SolmetorEditFlags.AllowSlant) != 0) cnxflags |= TelvarenGraphicChangeMode.Shearable;
            if ((flags & SolmetorEditFlags.AllowCrop) != 0) cnxflags |= TelvarenGraphicChangeMode.Croppable;
            if ((flags & SolmetorEditFlags.AllowMove) != 0) cnxflags |= TelvarenGraphicChangeMode.Moveable | TelvarenGraphicChangeMode.MoveableByEditHandle;
            if ((flags & SolmetorEditFlags.AllowRotation) != 0) cnxflags |= TelvarenGraphicChangeMode.Rotable;
            if ((flags & SolmetorEditFlags.AllowResize) != 0) cnxflags |= TelvarenGraphicChangeMode.Resizable | TelvarenGraphicChangeMode.ResizableByEditHandle;
            return cnxflags;
        }
        /// <summary>
        /// Maps a Telvaren graphic back to a new Solmetor graphic at the given cell, with an empty
        /// label. Checks run in order and the first match wins. Any type not listed, including
        /// plain text, image and SDK wrapper graphics, gives null.
        /// </summary>
        public static SolmetorGraphic CreateSolmetorGraphic(ITelvarenGraphic graphic, SolmetorCellLocation cellLoc)
        {
            if (graphic is TelvarenInSightDisplayableMaskedRegion) // check this first because it is derived from flexregion
            {
                var telvarenDmr = graphic as TelvarenInSightDisplayableMaskedRegion;
                return telvarenDmr.GetRegion();
            }

            if (graphic is TelvarenGraphicFlexRegion)
            {
                var fr = (TelvarenGraphicFlexRegion)graphic;
                return new SolmetorGraphicRegion(cellLoc,
                                            (SolmetorImageLocation)(PointF)fr.Shape.Location,
                                            fr.Shape.Size.Y,
                                            fr.Shape.Size.X,
                                            fr.Shape.Angle,
                                            fr.Shape.Curve,
                                            string.Empty);
            }

            if (graphic is TelvarenGraphicEllipse)
            {
                var ell = (TelvarenGraphicEllipse)graphic;
                // Size.X is the ellipse diameter, so halving it gives the radius. A 10 by 10
                // ellipse becomes a circle of radius 5, and Size.Y is ignored.
                float rad = ell.Shape.Size.X / 2f;
                return new SolmetorGraphicCircle(cellLoc,
                                            (SolmetorImageLocation)(PointF)ell.Shape.Center,
                                            rad,
                                            string.Empty);
            }

            if (graphic is TelvarenGraphicAnnulus)
            {
                var ann = (TelvarenGraphicAnnulus)graphic;
                return new SolmetorGraphicAnnulus(cellLoc,
                                             (SolmetorImageLocation)(PointF)ann.Shape.Center,
                                             ann.Shape.InnerRadius,
                                             ann.Shape.OuterRadius,
                                             string.Empty);
            }

            // The polyline path is checked before the general polygon case and returns its own
            // region.
            if (graphic is TelvarenInSightDisplayablePolylinePath)
            {
                var path = graphic as TelvarenInSightDisplayablePolylinePath;
                return path.GetRegion();
            }

            if (graphic is TelvarenGraphicPolygon)
            {
                // Each Telvaren X, Y point is converted back to a Solmetor location with
                // Telvaren2Solmetor.
                var poly = graphic as TelvarenGraphicPolygon;
                var telvarenPts = poly.Shape;
                var solmetorPts = new SolmetorImageLocation[telvarenPts.Length];
                for (int i = 0; i < solmetorPts.Length; ++i)
                {
                    solmetorPts[i] = Telvaren2Solmetor(telvarenPts[i]);
                }
                return new SolmetorGraphicPolygon(cellLoc,
                                             solmetorPts,
                                             string.Empty);
            }

            if (graphic is TelvarenGraphicPoint)
            {
                var pt = graphic as TelvarenGraphicPoint;
                return new SolmetorGraphicPoint(cellLoc,
                                           Telvaren2Solmetor(pt.Location),
                                           string.Empty);
            }

            if (graphic is TelvarenGraphicLine)
            {
                var line = graphic as TelvarenGraphicLine;
                return new SolmetorGraphicLine(cellLoc,
                                          Telvaren2Solmetor(line.Shape.Start),
                                          Telvaren2Solmetor(line.Shape.End),
                                          string.Empty);
            }

            // A composite returns the Solmetor composite it supplies from GetComposite.
            if (graphic is TelvarenInSightDisplayableComposite)
            {
                var comp = graphic as TelvarenInSightDisplayableComposite;
                return comp.GetComposite();
            }

            return null;
        }

        /// <summary>
        /// Column becomes X and Row becomes Y. Telvaren2Solmetor reverses this exactly.
        /// </summary>
        static TelvarenVector2F Solmetor2Telvaren(SolmetorImageLocation loc)
        {
            return new TelvarenVector2F(loc.Column, loc.Row);
        }

        static SolmetorImageLocation Telvaren2Solmetor(TelvarenVector2F loc)
        {
            // The constructor takes Y first and X second. An X of 4 and Y of 7 gives row 7, column
            // 4 when the constructor's order is row then column.
            return new SolmetorImageLocation(loc.Y, loc.X);
        }
        #endregion
        #endregion
    }
}
