/*
 * Converts VisionPro graphics to the web-side Cjs data contracts and back again. On the way out,
 * CreateCjsEditingShape sends one graphic, or each of several, through a type switch to a builder.
 * Each builder wraps the shape from CreateCjsShapeFromGraphic and sets which edits are allowed. On
 * the way back, CreateGraphic splits a container from a single shape, and
 * CreateGraphicFromSingleShape builds a new graphic from the data's geometry. Angles are radians
 * on the VisionPro side and degrees in the Cjs data, colors pass through GetBgr, and unsupported
 * types yield null. The only shared state is the static logger.
 */
using Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts;
using Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects;
using Cognex.VisionPro;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using CjsTextData = Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.CjsTextData;

namespace Cognex.Designer.VisionPro.Common.Web.Internal
{
    /// <summary>
    /// Has only static members, so it is used through the type name and keeps no per-call state.
    /// </summary>
    public abstract class GraphicsHelper
    {
        /// <summary>
        /// Records graphic or shape types that cannot be converted, next to the null or skipped
        /// result they cause.
        /// </summary>
        private static readonly ILogger logger = LogManager.GetLogger(typeof(GraphicsHelper));

        /// <summary>
        /// More than one graphic gives a container; exactly one gives that graphic's own editing
        /// shape. An empty sequence fails at enumerable[0], and a null argument fails in ToArray.
        /// </summary>
        public static CjsEditingShape CreateCjsEditingShape(IEnumerable<ICogGraphic> graphic, string url)
        {
            // The sequence is turned into an array once, so taking Length and then indexing does
            // not enumerate it twice.
            var enumerable = graphic as ICogGraphic[] ?? graphic.ToArray();
            if (enumerable.Length > 1)
            {
                return CreateCjsEditingShapeFromMultipleGraphic(enumerable, url);
            }

            return CreateCjsEditingShapeFromSingleGraphic(enumerable[0], url);
        }

        /// <summary>
        /// All or nothing: every graphic must convert, and the resulting shapes share the one url
        /// inside a CjsEditingGraphicContainer.
        /// </summary>
        public static CjsEditingShape CreateCjsEditingShapeFromMultipleGraphic(IEnumerable<ICogGraphic> graphic, string url)
        {
            var ctl = new System.Collections.Generic.List<CjsEditingShape>();
            foreach (var gr in graphic as ICogGraphic[] ?? graphic.ToArray())
            {
                var shape = CreateCjsEditingShapeFromSingleGraphic(gr, url);
                // One unsupported graphic discards the whole container, not just that item.
                if (shape == null)
                    return null;
                ctl.Add(shape);
            }

            return new CjsEditingGraphicContainer() { Shape = new CjsContainerData(ctl), Url = url };
        }

        /// <summary>
        /// Only six graphic types can be edited, and the first matching cast wins. Any other type,
        /// including ones CreateCjsShapeFromGraphic can draw such as CogLine, returns null here
        /// with no warning.
        /// </summary>
        public static CjsEditingShape CreateCjsEditingShapeFromSingleGraphic(ICogGraphic graphic, string url)
        {
            var pp = graphic as CogPolygon;
            if (pp != null)
                return CreatePolygonEditingObject(pp, url);

            var cra = graphic as CogRectangleAffine;
            if (cra != null)
                return CreateParallelogramEditingObject(cra, url);

            var cr = graphic as CogRectangle;
            if (cr != null)
                return CreateRegionEditingObject(cr, url);

            var cc = graphic as CogCircle;
            if (cc != null)
                return CreateCircleEditingObject(cc, url);

            var co = graphic as CogCoordinateAxes;
            if (co != null)
                return CreateFixtureEditingObject(co, url);

            var cm = graphic as CogPointMarker;
            if (cm != null)
                return CreatePointEditingObject(cm, url);

            return null;
        }

        /// <summary>
        /// Builds display-only shape data for a wider set of types than the editing path. Some
        /// matched types, such as masks and most ellipses, still return null after logging a
        /// warning. Unlisted types return null silently.
        /// </summary>
        public static CjsShapeBase CreateCjsShapeFromGraphic(ICogGraphic graphic)
        {
            var cc = graphic as CogCircle;
            if (cc != null)
                return CreateCjsCircleDataShape(cc);

            var cce = graphic as CogCircularAnnulusSection;
            if (cce != null)
                return CreateCircularSectorShape(cce);

            var cca = graphic as CogCircularArc;
            if (cca != null)
                return CreateCircularArcShape(cca);

            var ce = graphic as CogEllipse;
            if (ce != null)
                return CreateEllipseShape(ce);

            var cea = graphic as CogEllipticalAnnulusSection;
            if (cea != null)
                return CreateEllipticalSectorShape(cea);

            var cear = graphic as CogEllipticalArc;
            if (cear != null)
                return CreateEllipticalArcShape(cear);

            var cf = graphic as CogCoordinateAxes;
            if (cf != null)
                return CreateCjsFixtureDataShape(cf);

            var cgr = graphic as CogGraphicLabel;
            if (cgr != null)
                return CreateTextShape(cgr);

            var cl = graphic as CogLine;
            if (cl != null)
                return CreateLineShape(cl);

            var ccl = graphic as CogLineSegment;
            if (ccl != null)
                return CreateLineSegmentShape(ccl);

            var cmask = graphic as CogMaskGraphic;
            if (cmask != null)
                return CreateMaskShape(cmask);

            var cp = graphic as CogPointMarker;
            if (cp != null)
                return CreateCjsPointDataShape(cp);

            var cpo = graphic as CogPolygon;
            if (cpo != null)
                return ConvertCjsPolygonFromGraphic(cpo);

            var crr = graphic as CogRectangle;
            if (crr != null)
                return ConvertCjsRectangleFromGraphic(crr);

            var cra = graphic as CogRectangleAffine;
            if (cra != null)
                return ConvertCjsParallelogramFromGraphic(cra);

            return null;
        }

        /// <summary>
        /// A null or unsupported single shape is not filtered out: the result is then a one-item
        /// list holding null.
        /// </summary>
        public static IEnumerable<ICogGraphic> CreateGraphic(CjsShapeBase shape)
        {
            var multiShape = shape as CjsContainerData;
            if (multiShape != null)
                return CreateGraphicFromMultiShape(multiShape);

            return new System.Collections.Generic.List<ICogGraphic>() { CreateGraphicFromSingleShape(shape) };
        }

        /// <summary>
        /// Items are editing wrappers, and each wrapper's Data is converted. An item of an
        /// unmatched type, such as a nested container, is logged and skipped, so the result can be
        /// shorter than Items.
        /// </summary>
        public static IEnumerable<ICogGraphic> CreateGraphicFromMultiShape(CjsContainerData shape)
        {
            var ctl = new System.Collections.Generic.List<ICogGraphic>();
            foreach (var item in shape.Items)
            {
                var popo = item as CjsEditingCircle;
                if (popo != null)
                {
                    ctl.Add(CreateGraphicFromSingleShape(popo.Data));
                    continue;
                }

                var frt = item as CjsEditingFixture;
                if (frt != null)
                {
                    ctl.Add(CreateGraphicFromSingleShape(frt.Data));
                    continue;
                }

                var paral = item as CjsEditingParallelogram;
                if (paral != null)
                {
                    ctl.Add(CreateGraphicFromSingleShape(paral.Data));
                    continue;
                }

                var pont = item as CjsEditingPoint;
                if (pont != null)
                {
                    ctl.Add(CreateGraphicFromSingleShape(pont.Data));
                    continue;
                }

                var polig = item as CjsEditingPolygon;
                if (polig != null)
                {
                    ctl.Add(CreateGraphicFromSingleShape(polig.Data));
                    continue;
                }

                var ss = item as CjsEditingRegion;
                if (ss != null)
                {
                    ctl.Add(CreateGraphicFromSingleShape(ss.Data));
                    continue;
                }

                logger.Warn("no match for CjsEditingShape type " + item.GetType().Name);
            }

            return ctl;
        }

        /// <summary>
        /// Only geometry is copied into the new graphic: none of the builders below set color or
        /// line width from the data. Other shape types, such as arcs or text, return null.
        /// </summary>
        public static ICogGraphic CreateGraphicFromSingleShape(CjsShapeBase shape)
        {
            var cjsCircleData = shape as CjsCircleData;
            if (cjsCircleData != null)
                return CreateCircleGraphic(cjsCircleData);

            var cjsFixtureData = shape as CjsFixtureData;
            if (cjsFixtureData != null)
                return CreateFixtureGraphic(cjsFixtureData);

            var cjsParallelogramData = shape as CjsParallelogramData;
            if (cjsParallelogramData != null)
                return CreateParallelogramGraphic(cjsParallelogramData);

            var cjsPointData = shape as CjsPointData;
            if (cjsPointData != null)
                return CreateMarkerGraphic(cjsPointData);

            var cjsPolygonData = shape as CjsPolygonData;
            if (cjsPolygonData != null)
                return CreatePolygonGraphic(cjsPolygonData);

            var cjsRegionData = shape as CjsRegionData;
            if (cjsRegionData != null)
                return CreateRegionGraphic(cjsRegionData);

            return null;
        }

        /// <summary>
        /// Inverse of RadiansToDegrees; for example 90 gives π/2.
        /// </summary>
        private static double DegreesToRadians(double a)
        {
            return a * (Math.PI / 180);
        }
        private static double RadiansToDegrees(double a)
        {
            return a * (180 / Math.PI);
        }

        /// <summary>
        /// Swaps the first and third bytes of the color's int value (as laid out by BitConverter)
        /// and adds -16777216, which sets the top byte. For example, 0x00112233 gives bytes 33, 22,
        /// 11, then 0x332211 = 3351057, then -16777216 + 3351057 = -13426159, which is 0xFF332211
        /// read as a signed 32-bit value.
        /// </summary>
        private static long GetBgr(CogColorConstants color)
        {
            byte[] c = BitConverter.GetBytes((int)color);
            long v = -16777216 + (c[0] << 16) + (c[1] << 8) + c[2];//-16777216 = Alpha + value;
            return v;
        }

        private static ICogGraphic CreateCircleGraphic(CjsCircleData a)
        {
            var r = new CogCircle();
            r.SetCenterRadius(a.X, a.Y, a.Radius);
            return r;
        }
        private static CjsCircleData CreateCjsCircleDataShape(CogCircle a)
        {
            var g = new CjsCircleData(a.CenterX, a.CenterY, a.Radius, GetBgr(a.Color), a.LineWidthInScreenPixels, "");
            return g;
        }
        /// <summary>
        /// The shape is built through CreateCjsShapeFromGraphic, so it carries the circle's color
        /// and line width; only moving and resizing are allowed.
        /// </summary>
        private static CjsEditingShape CreateCircleEditingObject(CogCircle a, string url)
        {
            var c = new CjsEditingCircle();
            c.Shape = CreateCjsShapeFromGraphic(a);
            c.Move = true;
            c.Resize = true;
            c.Url = url;
            return c;
        }
        private static CjsShapeBase CreateCircularSectorShape(CogCircularAnnulusSection a)
        {
            logger.Warn("The tool " + typeof(CogCircularAnnulusSection).Name + " is not available to visualize here");
            return null;
        }
        private static CjsArcData CreateCircularArcShape(CogCircularArc a)
        {
            // Direction comes from the sign of the span, so a zero span counts as
            // counter-clockwise. For example, a span of -π/2 becomes -90 degrees with ccw false.
            // All values are narrowed to float.
            var ccw = a.AngleSpan >= 0.0;
            var cad = new CjsArcData(Convert.ToSingle(a.CenterX), Convert.ToSingle(a.CenterY), Convert.ToSingle(RadiansToDegrees(a.AngleStart)), Convert.ToSingle(RadiansToDegrees(a.AngleSpan)), Convert.ToSingle(a.Radius), ccw, GetBgr(a.Color), a.LineWidthInScreenPixels, "");
            return cad;
        }
        private static ICogGraphic CreateFixtureGraphic(CjsFixtureData a)
        {
            // The Cjs angle is in degrees and Rotation is in radians, so 180 becomes π.
            return new CogCoordinateAxes { OriginX = a.X, OriginY = a.Y, Rotation = DegreesToRadians(a.Angle) };
        }
        private static CjsFixtureData CreateCjsFixtureDataShape(CogCoordinateAxes a)
        {
            return new CjsFixtureData(a.OriginX, a.OriginY, RadiansToDegrees(a.Rotation), true, GetBgr(a.Color), a.LineWidthInScreenPixels, "");
        }
        /// <summary>
        /// A fixture can be moved and rotated but not resized.
        /// </summary>
        private static CjsEditingShape CreateFixtureEditingObject(CogCoordinateAxes a, string url)
        {
            var c = new CjsEditingFixture();
            c.Shape = CreateCjsShapeFromGraphic(a);
            c.Move = true;
            c.Rotate = true;
            c.Url = url;
            return c;
        }
        private static CjsShapeBase CreateEllipseShape(CogEllipse a)
        {
            // An ellipse is only drawable when it is really a circle (radii within 1e-12). A
            // temporary CogCircle then carries the color and width, because
            // CreateCjsCircleDataShape reads them from the circle it is given.
            var tolerance = 1e-12;
            if (Math.Abs(a.RadiusX - a.RadiusY) < tolerance)
            {
                var t = new CogCircle();
                t.SetCenterRadius(a.CenterX, a.CenterY, a.RadiusX);
                t.LineWidthInScreenPixels = a.LineWidthInScreenPixels;
                t.Color = a.Color;
                return CreateCjsCircleDataShape(t);
            }

            logger.Warn("The tool " + typeof(CogEllipse).Name + " is not available to visualize here");
            return null;
        }
        private static CjsShapeBase CreateEllipticalSectorShape(CogEllipticalAnnulusSection a)
        {
            logger.Warn("The tool " + typeof(CogEllipticalAnnulusSection).Name + " is not available to visualize here");
            return null;
        }
        private static CjsShapeBase CreateEllipticalArcShape(CogEllipticalArc a)
        {
            logger.Warn("The tool " + typeof(CogEllipticalArc).Name + " is not available to visualize here");
            return null;
        }

        private static CjsTextData CreateTextShape(CogGraphicLabel a)
        {
            // The fallback 16777215 (0xFFFFFF) is used when BackgroundColor is None. Unlike GetBgr
            // results, it has no top byte set.
            var bgcolor = 16777215L;
            if (a.BackgroundColor != CogColorConstants.None)
                bgcolor = GetBgr(a.BackgroundColor);
            return new CjsTextData(a.X, a.Y, a.Text, GetBgr(a.Color), bgcolor, a.LineWidthInScreenPixels, "");
        }
        /// <summary>
        /// Turns an infinite line through (X, Y) into a long segment spanning -32768 to +32767
        /// around it. Each y is found as an offset times tan(Rotation).
        /// </summary>
        private static CjsLineData CreateLineShape(CogLine a)
        {
            var theta = a.Rotation;
            double x0;
            double y0;
            double x1;
            double y1;
            // Near ±π/2 the tangent grows without bound, so the line is treated as vertical at x =
            // X. Its y runs over the fixed range -32768 to 32767 instead of relative to Y.
            if (Math.Abs(theta - Math.PI / 2) < 1e-06 || Math.Abs(theta + Math.PI / 2) < 1e-06)
            {
                x0 = a.X;
                y0 = -32768;
                x1 = a.X;
                y1 = 32767;
            }
            else
            {
                // For example, Rotation π/4 gives tan 1, so the endpoints are (X-32768, Y-32768)
                // and (X+32767, Y+32767).
                x0 = a.X + (-32768);
                y0 = a.Y + (-32768) * Math.Tan(theta);
                x1 = a.X + 32767;
                y1 = a.Y + 32767 * Math.Tan(theta);
            }

            // The two zeros are passed as literal values here and in CreateLineSegmentShape, not
            // read from the graphic.
            return new CjsLineData(x0, y0, x1, y1, 0, 0, GetBgr(a.Color), a.LineWidthInScreenPixels, "");
        }
        private static CjsLineData CreateLineSegmentShape(CogLineSegment a)
        {
            return new CjsLineData(a.StartX, a.StartY, a.EndX, a.EndY, 0, 0, GetBgr(a.Color), a.LineWidthInScreenPixels, "");
        }
        private static CjsShapeBase CreateMaskShape(CogMaskGraphic a)
        {
            logger.Warn("The tool " + typeof(CogMaskGraphic).Name + " is not available to visualize here");
            return null;
        }
        /// <summary>
        /// Point 0 is the origin, point 1 is the corner sent as CornerY, and point 2 is the corner
        /// opposite the origin. The CornerX argument is worked out as opposite + origin - cornerY.
        /// </summary>
        private static ICogGraphic CreateParallelogramGraphic(CjsParallelogramData a)
        {
            var g = new CogRectangleAffine();
            // For example, origin (0,0), point 1 (0,5) and point 2 (10,5) give CornerX (10 + 0 -
            // 0, 5 + 0 - 5) = (10,0).
            var X2 = a.X2 + (a.X0 - a.X1);
            var Y2 = a.Y2 + (a.Y0 - a.Y1);
            g.SetOriginCornerXCornerY(a.X0, a.Y0, X2, Y2, a.X1, a.Y1);//lowerleft, lowerRight, upperLeft
            return g;
        }

        /// <summary>
        /// A parallelogram allows the most kinds of edit: move, resize, rotate and skew.
        /// </summary>
        private static CjsEditingShape CreateParallelogramEditingObject(CogRectangleAffine a, string url)
        {
            var c = new CjsEditingParallelogram();
            c.Shape = CreateCjsShapeFromGraphic(a);
            c.Move = true;
            c.Resize = true;
            c.Rotate = true;
            c.Skew = true;
            c.Url = url;
            return c;
        }
        private static ICogGraphic CreateMarkerGraphic(CjsPointData a)
        {
            var g = new CogPointMarker();
            g.X = a.X;
            g.Y = a.Y;
            return g;
        }
        private static CjsPointData CreateCjsPointDataShape(CogPointMarker a)
        {
            // Only position, color and line width go out; the marker's other settings are not
            // included.
            return new CjsPointData(a.X, a.Y, GetBgr(a.Color), a.LineWidthInScreenPixels, "");
        }
        private static CjsEditingShape CreatePointEditingObject(CogPointMarker a, string url)
        {
            var c = new CjsEditingPoint();
            c.Shape = CreateCjsShapeFromGraphic(a);
            c.Move = true;
            c.Url = url;
            return c;
        }
        /// <summary>
        /// Points is a flat x,y array. Its length is halved by integer division, so an odd trailing
        /// value is ignored: [1,2,3,4,5] gives vertices (1,2) and (3,4).
        /// </summary>
        private static ICogGraphic CreatePolygonGraphic(CjsPolygonData a)
        {
            var g = new CogPolygon();
            for (var i = 0; i < a.Points.Length / 2; i++)
            {
                // Each vertex is inserted at index i, which is the current count, so vertices keep
                // the array order.
                g.AddVertex(a.Points[i*2], a.Points[i*2 + 1], i);
            }
            return g;
        }
        /// <summary>
        /// Builds the inverse of CreatePolygonGraphic: each vertex is written as x then y, so n
        /// vertices give 2n values.
        /// </summary>
        private static CjsPolygonData ConvertCjsPolygonFromGraphic(CogPolygon a)
        {
            var points = new System.Collections.Generic.List<double>();
            for (var i = 0; i < a.NumVertices; i++)
            {
                a.GetVertex(i, out var x, out var y);
                points.Add(x);
                points.Add(y);
            }
            return new CjsPolygonData(points, GetBgr(a.Color), a.LineWidthInScreenPixels, false, "");
        }
        /// <summary>
        /// A polygon is the only shape whose vertices can be added, moved or removed; it can also
        /// be scaled, moved and rotated.
        /// </summary>
        private static CjsEditingShape CreatePolygonEditingObject(CogPolygon a, string url)
        {
            var c = new CjsEditingPolygon();
            c.Shape = CreateCjsShapeFromGraphic(a);
            c.AddPoints = true;
            c.MovePoints = true;
            c.RemovePoints = true;
            c.Scale = true;
            c.Move = true;
            c.Rotate = true;
            c.Url = url;
            return c;
        }
        /// <summary>
        /// Only position, size, color and width come from the rectangle; the zeros and false flags
        /// are fixed literal values.
        /// </summary>
        private static CjsRegionData ConvertCjsRectangleFromGraphic(CogRectangle a)
        {
            var g = new CjsRegionData(a.X, a.Y, a.Width, a.Height,0, 0, false, false, false, false, GetBgr(a.Color), a.LineWidthInScreenPixels, "");
            return g;
        }
        /// <summary>
        /// Only X, Y, Width and Height are read back; the other region fields are ignored.
        /// </summary>
        private static ICogGraphic CreateRegionGraphic(CjsRegionData a)
        {
            var r = new CogRectangle();
            r.SetXYWidthHeight(a.X, a.Y, a.Width, a.Height);
            return r;
        }
        /// <summary>
        /// The three corner X values (origin, CornerY, opposite) are passed first, then the
        /// matching Y values in the same order.
        /// </summary>
        private static CjsParallelogramData ConvertCjsParallelogramFromGraphic(CogRectangleAffine a)
        {
            var g = new CjsParallelogramData(a.CornerOriginX, a.CornerYX, a.CornerOppositeX, a.CornerOriginY, a.CornerYY, a.CornerOppositeY, GetBgr(a.Color), a.LineWidthInScreenPixels, "");
            return g;
        }
        /// <summary>
        /// A region can be moved and resized but not rotated or skewed, unlike the parallelogram.
        /// </summary>
        private static CjsEditingShape CreateRegionEditingObject(CogRectangle a, string url)
        {
            var c = new CjsEditingRegion();
            c.Shape = CreateCjsShapeFromGraphic(a);
            c.Move = true;
            c.Resize = true;
            c.Url = url;
            return c;
        }

    }
}
