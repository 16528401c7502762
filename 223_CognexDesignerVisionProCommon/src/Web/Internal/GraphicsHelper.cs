/*
 * Converts VisionPro graphics into drawing-layer shape data objects and back again. It also wraps
 * graphics that can be edited in editing objects that carry a URL and a set of allowed edit
 * operations. Graphic-to-data conversion dispatches on the runtime type through
 * CreateCjsShapeFromGraphic, and each editing wrapper builds its inner shape through that same
 * dispatcher before it sets its flags. The reverse path, CreateGraphic, reads each container
 * item's Data and turns it into a new VisionPro graphic through CreateGraphicFromSingleShape; each
 * reverse conversion copies only geometry, not color or line width. Unsupported types yield null
 * or are skipped, some with a logged warning, rather than raising an exception; the only shared
 * state is the static logger.
 */
using Cognex.Diagnostics.Logging;
using Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts;
using Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects;
using Cognex.VisionPro;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.VisionPro.Common.Web.Internal
{
    /// <summary>
    /// ヘルパー
    /// </summary>
    public abstract class GraphicsHelper
    {
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILogger _logger;

        /// <summary>
        /// <see cref="GraphicsHelper" />オブジェクトを初期化する。
        /// </summary>
        static GraphicsHelper()
        {
            // The static constructor runs before any static member is first used, so every warning
            // path below can rely on the logger already being set.
            _logger = LogManager.GetLogger(typeof(GraphicsHelper));
        }

        /// <summary>
        /// 指定された図形情報から編集対象図形のデータオブジェクトを作成して返す。
        /// </summary>
        /// <param name="graphic">図形情報</param>
        /// <param name="url">URL</param>
        /// <returns>編集対象図形のデータオブジェクト</returns>
        public static CjsEditingShape CreateCjsEditingShape(IEnumerable<ICogGraphic> graphic, string url)
        {
            // Reuses the sequence when it is already an array and otherwise copies it once, so
            // Length and indexing do not enumerate it again; a null sequence makes ToArray throw
            // ArgumentNullException.
            var cogGraphics = graphic as ICogGraphic[] ?? graphic.ToArray();
            // Two or more graphics go into a container, and exactly one is converted directly, so
            // the returned object's type depends on the count.
            if (cogGraphics.Length > 1)
            {
                // The container path rejects the whole input if any single graphic is unsupported.
                return CreateCjsEditingShapeFromMultipleGraphic(cogGraphics, url);
            }

            // An empty sequence reaches this line with Length 0, and indexing [0] then throws
            // IndexOutOfRangeException; a single unsupported graphic returns null.
            return CreateCjsEditingShapeFromSingleGraphic(cogGraphics[0], url);
        }

        /// <summary>複数の <see cref="ICogGraphic" /> から <see cref="CjsContainerData" /> を作成する。</summary>
        /// <param name="graphic">   <see cref="ICogGraphic" />。</param>
        /// <param name="url">url。</param>
        /// <returns>編集対象図形。</returns>
        public static CjsEditingShape CreateCjsEditingShapeFromMultipleGraphic(IEnumerable<ICogGraphic> graphic, string url)
        {
            // All-or-nothing: each graphic is wrapped separately, and the first one the
            // single-graphic converter rejects makes the whole call return null, discarding the
            // shapes already built.
            var shapeList = new List<CjsEditingShape>();
            // Uses the same array reuse as CreateCjsEditingShape, so a lazy sequence passed
            // straight to this method is enumerated only once.
            foreach (var cogGraphic in graphic as ICogGraphic[] ?? graphic.ToArray())
            {
                // Each item gets its own URL and edit flags from its per-type wrapper.
                var shape = CreateCjsEditingShapeFromSingleGraphic(cogGraphic, url);
                if (shape == null)
                {
                    return null;
                }

                shapeList.Add(shape);
            }

            // The container carries the same URL as its items; an empty input gives a container
            // with an empty item list rather than null.
            return new CjsEditingGraphicContainer
                       {
                           Shape = new CjsContainerData(shapeList),
                           Url = url,
                       };
        }

        /// <summary>単一の <see cref="ICogGraphic" /> から <see cref="CjsShapeBase" /> を作成する。</summary>
        /// <param name="graphic">図形。</param>
        /// <param name="url">url。</param>
        /// <returns>編集対象図形。</returns>
        public static CjsEditingShape CreateCjsEditingShapeFromSingleGraphic(ICogGraphic graphic, string url)
        {
            // Only six VisionPro types can be edited; the cases are tested from top to bottom and
            // the first matching type wins.
            switch (graphic)
            {
                case CogCircle circle:
                    return CreateCjsShapeFromCogCircle4Editing(circle, url);
                case CogPointMarker pointMarker:
                    return CreateCjsShapeFromCogPointMarker4Editing(pointMarker, url);
                case CogRectangleAffine rectangleAffine:
                    return CreateCjsShapeFromCogRectangleAffine4Editing(rectangleAffine, url);
                case CogRectangle rectangle:
                    return CreateCjsShapeFromCogRectangle4Editing(rectangle, url);
                case CogCoordinateAxes coordinateAxes:
                    return CreateCjsShapeFromCogCoordinateAxes4Editing(coordinateAxes, url);
                case CogPolygon polygon:
                    return CreateCjsShapeFromCogPolygon4Editing(polygon, url);
                default:
                    // Unlike the display conversion, this path logs nothing for an unsupported
                    // type, so callers see only the null.
                    return null;
            }
        }

        /// <summary>指定された <see cref="ICogGraphic" /> から <see cref="CjsShapeBase" /> を作成する。</summary>
        /// <param name="graphic">図形情報。</param>
        /// <returns>新しい <see cref="CjsShapeBase" />。</returns>
        public static CjsShapeBase CreateCjsShapeFromGraphic(ICogGraphic graphic)
        {
            // Maps fifteen VisionPro types to display shape data. Circular annulus sections,
            // elliptical annulus sections, elliptical arcs, mask graphics and ellipses with
            // unequal radii come back as null with a logged warning.
            switch (graphic)
            {
                case CogCircle circle:
                    return CreateCjsShapeFromCogCircle(circle);
                case CogCircularArc circularArc:
                    return CreateCjsShapeFromCogCircularArc(circularArc);
                case CogCircularAnnulusSection circularAnnulusSection:
                    return CreateCjsShapeFromCogCircularAnnulusSection(circularAnnulusSection);
                case CogCoordinateAxes coordinateAxes:
                    return CreateCjsShapeFromCogCoordinateAxes(coordinateAxes);
                case CogEllipse ellipse:
                    return CreateCjsShapeFromCogEllipse(ellipse);
                case CogEllipticalAnnulusSection ellipticalAnnulusSection:
                    return CreateCjsShapeFromCogEllipticalAnnulusSection(ellipticalAnnulusSection);
                case CogEllipticalArc ellipticalArc:
                    return CreateCjsShapeFromCogEllipticalArc(ellipticalArc);
                case CogGraphicLabel graphicLabel:
                    return CreateCjsShapeFromCogGraphicLabel(graphicLabel);
                case CogLine line:
                    return CreateCjsShapeFromCogLine(line);
                case CogLineSegment lineSegment:
                    return CreateCjsShapeFromCogLineSegment(lineSegment);
                case CogMaskGraphic maskGraphic:
                    return CreateCjsShapeFromCogMaskGraphic(maskGraphic);
                case CogPointMarker pointMarker:
                    return CreateCjsShapeFromCogPointMarker(pointMarker);
                case CogPolygon polygon:
                    return CreateCjsShapeFromCogPolygon(polygon);
                case CogRectangle rectangle:
                    return CreateCjsShapeFromCogRectangle(rectangle);
                case CogRectangleAffine rectangleAffine:
                    return CreateCjsShapeFromCogRectangleAffine(rectangleAffine);
                default:
                    // A type not listed here returns null without a warning.
                    return null;
            }
        }

        /// <summary>
        /// 指定された形状情報から図形情報を作成して返す。
        /// </summary>
        /// <param name="shape">形状情報</param>
        /// <returns>図形情報</returns>
        public static IEnumerable<ICogGraphic> CreateGraphic(CjsShapeBase shape)
        {
            // A container is expanded item by item; any other shape gives a one-element list, and
            // that element is null when the shape type has no reverse conversion.
            switch (shape)
            {
                case CjsContainerData containerData:
                    return CreateGraphicFromMultiShape(containerData);
                default:
                    // The list is always created, even when the single conversion yields null, so
                    // callers must check the element and not just the list.
                    return new List<ICogGraphic> { CreateGraphicFromSingleShape(shape) };
            }
        }

        /// <summary>
        /// 指定された形状情報リストから図形情報を作成して返す。
        /// </summary>
        /// <param name="shape">形状情報</param>
        /// <returns>図形情報</returns>
        public static IEnumerable<ICogGraphic> CreateGraphicFromMultiShape(CjsContainerData shape)
        {
            // Each container item is an editing wrapper, so the geometry is read from its Data and
            // not from the item itself.
            var graphicList = new List<ICogGraphic>();
            foreach (var cjsShape in shape.Items)
            {
                switch (cjsShape)
                {
                    case CjsEditingCircle circle:
                        graphicList.Add(CreateGraphicFromSingleShape(circle.Data));
                        break;
                    case CjsEditingFixture fixture:
                        graphicList.Add(CreateGraphicFromSingleShape(fixture.Data));
                        break;
                    case CjsEditingParallelogram parallelogram:
                        graphicList.Add(CreateGraphicFromSingleShape(parallelogram.Data));
                        break;
                    case CjsEditingPoint cjsEditingPoint:
                        graphicList.Add(CreateGraphicFromSingleShape(cjsEditingPoint.Data));
                        break;
                    case CjsEditingPolygon polygon:
                        graphicList.Add(CreateGraphicFromSingleShape(polygon.Data));
                        break;
                    case CjsEditingRegion region:
                        graphicList.Add(CreateGraphicFromSingleShape(region.Data));
                        break;
                    default:
                        // Wrapper types not listed are logged and skipped, so the returned list
                        // can be shorter than Items; CreateGraphic instead keeps a null entry for
                        // an unsupported single shape.
                        _logger.Warn("マルチグラフィック図形の形状「" + cjsShape.GetType().Name + "」がサポートされていません。");
                        break;
                }
            }

            // The list holds new VisionPro graphics whose colors and line widths are their
            // defaults.
            return graphicList;
        }

        /// <summary>
        /// 指定された形状情報から図形情報を作成して返す。
        /// </summary>
        /// <param name="shape">形状情報</param>
        /// <returns>図形情報</returns>
        public static ICogGraphic CreateGraphicFromSingleShape(CjsShapeBase shape)
        {
            // Six data types have reverse conversions; any other shape type returns null without
            // logging.
            switch (shape)
            {
                case CjsCircleData circle:
                    return CreateGraphicFromCjsCircle(circle);
                case CjsFixtureData fixture:
                    return CreateGraphicFromCjsFixture(fixture);
                case CjsParallelogramData parallelogram:
                    return CreateGraphicFromCjsParallelogram(parallelogram);
                case CjsPointData point:
                    return CreateGraphicFromCjsPoint(point);
                case CjsPolygonData polygon:
                    return CreateGraphicFromCjsPolygon(polygon);
                case CjsRegionData region:
                    return CreateGraphicFromCjsRegion(region);
                default:
                    return null;
            }
        }

        /// <summary>
        /// 角度を単位「度」から単位「ラジアン」に変換して返す。
        /// </summary>
        /// <param name="degree">単位「度」の角度</param>
        /// <returns>単位「ラジアン」の角度</returns>
        private static double ConvDegree2Radian(double degree)
        {
            // Example: 90 degrees gives 90 × 0.0174533 ≈ 1.5708 radians; the input is not
            // normalized, so 450 gives about 7.854.
            return degree * (Math.PI / 180.0);
        }

        /// <summary>
        /// 角度を単位「ラジアン」から単位「度」に変換して返す。
        /// </summary>
        /// <param name="radian">単位「ラジアン」の角度</param>
        /// <returns>単位「度」の角度</returns>
        private static double ConvRadian2Degree(double radian)
        {
            // Example: π/2 radians gives 90 degrees; angles are not wrapped, so -π gives -180 and
            // 3π gives 540.
            return radian * (180.0 / Math.PI);
        }

        /// <summary>
        /// 色情報を表す値を<see cref="long" />で表す値に変換して返す。
        /// </summary>
        /// <param name="cogColor">色情報の値</param>
        /// <returns>ドローイング層での色情報表現の値</returns>
        private static long ConvertCogColor(CogColorConstants cogColor)
        {
            // BitConverter uses the machine's byte order, and on a little-endian machine bytes[0]
            // is the lowest byte of the value.
            var bytes = BitConverter.GetBytes((int)cogColor);
            // The low three bytes are put in reverse order and the fourth byte is ignored, then
            // the fixed offset is added. Example on little-endian: a value whose lowest byte is
            // 255 and whose other bytes are 0 gives 255 << 16 = 16711680, and 16711680 - 16777216
            // = -65536.
            return -16777216 + (bytes[0] << 16) + (bytes[1] << 8) + bytes[2];
        }

        /// <summary>
        /// 指定された図形情報の値を持つ円情報クラスのオブジェクトを作成して返す。
        /// </summary>
        /// <param name="circle">円情報</param>
        /// <returns>円情報クラスのオブジェクト</returns>
        private static ICogGraphic CreateGraphicFromCjsCircle(CjsCircleData circle)
        {
            // Only center and radius are copied, so the new circle keeps its default color and
            // line width.
            var cogCircle = new CogCircle();
            cogCircle.SetCenterRadius(circle.X, circle.Y, circle.Radius);
            return cogCircle;
        }

        /// <summary>
        /// 指定された図形情報の値を持つ円情報クラスのオブジェクトを作成して返す。
        /// </summary>
        /// <param name="circle">図形情報</param>
        /// <returns>形状情報</returns>
        private static CjsCircleData CreateCjsShapeFromCogCircle(CogCircle circle)
        {
            // Center and radius pass through unchanged; only the color is converted, to the
            // drawing-layer value.
            return new CjsCircleData(
                circle.CenterX,
                circle.CenterY,
                circle.Radius,
                ConvertCogColor(circle.Color),
                circle.LineWidthInScreenPixels);
        }

        /// <summary>
        /// 指定された図形情報の値から編集対象図形のデータオブジェクトを作成して返す。
        /// </summary>
        /// <param name="circle">図形情報</param>
        /// <param name="url">URL</param>
        /// <returns>編集対象図形のデータオブジェクト</returns>
        private static CjsEditingShape CreateCjsShapeFromCogCircle4Editing(CogCircle circle, string url)
        {
            // The inner shape comes from the general dispatcher, which resolves back to
            // CreateCjsShapeFromCogCircle for this type.
            var cjsShape = new CjsEditingCircle();
            cjsShape.Shape = CreateCjsShapeFromGraphic(circle);
            // A circle may be moved and resized; the other edit flags keep their defaults.
            cjsShape.Move = true;
            cjsShape.Resize = true;
            cjsShape.Url = url;
            return cjsShape;
        }

        /// <summary>
        /// 指定された図形情報から形状情報を作成して返す。
        /// </summary>
        /// <param name="circularAnnulusSection">図形情報</param>
        /// <returns>形状情報</returns>
        private static CjsShapeBase CreateCjsShapeFromCogCircularAnnulusSection(CogCircularAnnulusSection circularAnnulusSection)
        {
            // Always returns null after the warning; the parameter is not read.
            _logger.Warn(
                "ドローイング層でサポートされていない図形情報「" + typeof(CogCircularAnnulusSection).Name + "」が指定されました。");
            return null;
        }

        /// <summary>
        /// 指定された図形情報の値を持つ円弧情報クラスのオブジェクトを作成して返す。
        /// </summary>
        /// <param name="circularArc">図形情報</param>
        /// <returns>円弧情報のオブジェクト</returns>
        private static CjsArcData CreateCjsShapeFromCogCircularArc(CogCircularArc circularArc)
        {
            // Center, angles and radius are narrowed to float, so they keep only about seven
            // significant digits, and the angles are converted from radians to degrees. Example:
            // AngleStart π/4 and AngleSpan -π/2 give 45 and -90 with the direction flag false; a
            // span of exactly 0 gives true.
            return new CjsArcData(
                Convert.ToSingle(circularArc.CenterX),
                Convert.ToSingle(circularArc.CenterY),
                Convert.ToSingle(ConvRadian2Degree(circularArc.AngleStart)),
                Convert.ToSingle(ConvRadian2Degree(circularArc.AngleSpan)),
                Convert.ToSingle(circularArc.Radius),
                circularArc.AngleSpan >= 0.0,    // 角度間隔が正の値の場合は方向は反時計回り、負の値の場合は方向は時計回り
                ConvertCogColor(circularArc.Color),
                circularArc.LineWidthInScreenPixels);
        }

        /// <summary>
        /// 指定された図形情報の値を持つ座標軸情報クラスのオブジェクトを作成して返す。
        /// </summary>
        /// <param name="coordinateAxes">図形情報</param>
        /// <returns>座標軸情報のオブジェクト</returns>
        private static CjsFixtureData CreateCjsShapeFromCogCoordinateAxes(CogCoordinateAxes coordinateAxes)
        {
            // The origin passes through unchanged, and the rotation goes from radians to degrees,
            // so π/2 becomes 90.
            return new CjsFixtureData(
                coordinateAxes.OriginX,
                coordinateAxes.OriginY,
                ConvRadian2Degree(coordinateAxes.Rotation),
                true,   // 軸方向は常に表示する
                ConvertCogColor(coordinateAxes.Color),
                coordinateAxes.LineWidthInScreenPixels);
        }

        /// <summary>
        /// 指定された図形情報の値から編集対象図形のデータオブジェクトを作成して返す。
        /// </summary>
        /// <param name="coordinateAxes">図形情報</param>
        /// <param name="url">URL</param>
        /// <returns>編集対象図形のデータオブジェクト</returns>
        private static CjsEditingShape CreateCjsShapeFromCogCoordinateAxes4Editing(CogCoordinateAxes coordinateAxes, string url)
        {
            var cjsShape = new CjsEditingFixture
                               {
                                   Shape = CreateCjsShapeFromGraphic(coordinateAxes),
                               };
            // Coordinate axes may be moved and rotated, but not resized.
            cjsShape.Move = true;
            cjsShape.Rotate = true;
            cjsShape.Url = url;
            return cjsShape;
        }

        /// <summary>
        /// 指定された形状情報の値を持つ座標軸情報クラスのオブジェクトを作成して返す。
        /// </summary>
        /// <param name="fixture">形状情報</param>
        /// <returns>座標軸情報クラスのオブジェクト</returns>
        private static ICogGraphic CreateGraphicFromCjsFixture(CjsFixtureData fixture)
        {
            // Reverses CreateCjsShapeFromCogCoordinateAxes for origin and angle only. Degrees go
            // back to radians, so 90 becomes π/2, while the axis-direction flag, color and width
            // are not read.
            var cogCoordinateAxes = new CogCoordinateAxes();
            cogCoordinateAxes.OriginX = fixture.X;
            cogCoordinateAxes.OriginY = fixture.Y;
            cogCoordinateAxes.Rotation = ConvDegree2Radian(fixture.Angle);
            return cogCoordinateAxes;
        }

        /// <summary>
        /// 指定された図形情報から形状情報を作成して返す。
        /// </summary>
        /// <param name="ellipse">図形情報</param>
        /// <returns>形状情報</returns>
        /// <remarks>
        /// 本来は楕円(完全な楕円や楕円もどき)の<see cref="CjsShapeBase" />オブジェクトを返す処理を実装したいが、CjsLayerクラスのDrawShapeメソッドに楕円を引数に渡す定義が実装されていないため、未サポート図形としている。
        /// </remarks>
        private static CjsShapeBase CreateCjsShapeFromCogEllipse(CogEllipse ellipse)
        {
            // Treats the ellipse as a circle only when its two radii differ by less than 1E-12. A
            // temporary CogCircle carries the center, RadiusX, color and line width so the circle
            // converter can be reused.
            if (Math.Abs(ellipse.RadiusX - ellipse.RadiusY) < 1E-12)
            {
                var cogCircle = new CogCircle();
                cogCircle.SetCenterRadius(ellipse.CenterX, ellipse.CenterY, ellipse.RadiusX);
                cogCircle.LineWidthInScreenPixels = ellipse.LineWidthInScreenPixels;
                cogCircle.Color = ellipse.Color;
                return CreateCjsShapeFromCogCircle(cogCircle);
            }

            // Any ellipse with distinct radii is reported and dropped.
            _logger.Warn("ドローイング層でサポートされていない図形情報「" + typeof(CogEllipse).Name + "」が指定されました。");
            return null;
        }

        /// <summary>
        /// 指定された図形情報から形状情報を作成して返す。
        /// </summary>
        /// <param name="ellipticalAnnulusSection">図形情報</param>
        /// <returns>形状情報</returns>
        /// <remarks>
        /// 本来は楕円(完全な楕円やドーナツ状の楕円)の<see cref="CjsShapeBase" />オブジェクトを返す処理を実装したいが、CjsLayerクラスのDrawShapeメソッドに楕円を引数に渡す定義が実装されていないため、未サポート図形としている。
        /// </remarks>
        private static CjsShapeBase CreateCjsShapeFromCogEllipticalAnnulusSection(CogEllipticalAnnulusSection ellipticalAnnulusSection)
        {
            // Always returns null after the warning; the parameter is not read.
            _logger.Warn("ドローイング層でサポートされていない図形情報「" + typeof(CogEllipticalAnnulusSection).Name + "」が指定されました。");
            return null;
        }

        /// <summary>
        /// 指定された図形情報から形状情報を作成して返す。
        /// </summary>
        /// <param name="ellipticalArc">図形情報</param>
        /// <returns>形状情報</returns>
        /// <remarks>
        /// 本来は楕円弧の<see cref="CjsShapeBase" />オブジェクトを返す処理を実装したいが、CjsLayerクラスのDrawShapeメソッドに楕円弧を引数に渡す定義が実装されていないため、未サポート図形としている。
        /// </remarks>
        private static CjsShapeBase CreateCjsShapeFromCogEllipticalArc(CogEllipticalArc ellipticalArc)
        {
            // Always returns null after the warning; the parameter is not read.
            _logger.Warn("ドローイング層でサポートされていない図形情報「" + typeof(CogEllipticalArc).Name + "」が指定されました。");
            return null;
        }

        /// <summary>
        /// 指定された図形情報の値を持つテキスト情報クラスのオブジェクトを作成して返す。
        /// </summary>
        /// <param name="graphicLabel">図形情報</param>
        /// <returns>テキスト情報クラスのオブジェクト</returns>
        private static CjsTextData CreateCjsShapeFromCogGraphicLabel(CogGraphicLabel graphicLabel)
        {
            // This default is used when the label's background is CogColorConstants.None; only a
            // real color goes through ConvertCogColor.
            var backgroudColor = 16777215L;
            if (graphicLabel.BackgroundColor != CogColorConstants.None)
            {
                backgroudColor = ConvertCogColor(graphicLabel.BackgroundColor);
            }

            // Position and text are copied as given; the foreground color is always converted, and
            // the line width is passed last.
            return new CjsTextData(graphicLabel.X, graphicLabel.Y, graphicLabel.Text, ConvertCogColor(graphicLabel.Color), backgroudColor, graphicLabel.LineWidthInScreenPixels);
        }

        /// <summary>
        /// 指定された図形情報の値を持つ線情報クラスのオブジェクトを作成して返す。
        /// </summary>
        /// <param name="line">図形情報</param>
        /// <returns>線情報クラスのオブジェクト</returns>
        private static CjsLineData CreateCjsShapeFromCogLine(CogLine line)
        {
            // x1, y1 : 始点
            // x2, y2 : 終点
            var x = line.X;
            double x1;
            double x2;

            var y = line.Y;
            double y1;
            double y2;

            // A CogLine has no ends, so it is drawn as a long segment through (X, Y) at angle
            // Rotation.
            var phi = line.Rotation;
            // A rotation within 1E-6 of +π/2 or -π/2 is treated as vertical, because Tan is huge
            // or undefined there. The endpoints then use the fixed y values -32768 and 32767, not
            // offset by the line's Y.
            if (Math.Abs(phi - Math.PI / 2) < 0.000001 || Math.Abs(phi + Math.PI / 2) < 0.000001)
            {
                x1 = x;
                y1 = -32768.0;
                x2 = x;
                y2 = 32767.0;
            }
            else
            {
                // Otherwise the segment runs from x-32768 to x+32767, and y follows the slope
                // Tan(phi) through (x, y). Example: X=100, Y=50, phi=π/4 gives (-32668, -32718)
                // and (32867, 32817).
                x1 = x + -32768.0;
                y1 = y + (-32768.0 * Math.Tan(phi));
                x2 = x + 32767.0;
                y2 = y + (32767.0 * Math.Tan(phi));
            }

            return new CjsLineData(
                x1,
                y1,
                x2,
                y2,
                0,
                0,
                ConvertCogColor(line.Color),
                line.LineWidthInScreenPixels);
        }

        /// <summary>
        /// 指定された図形情報の値を持つ線情報クラスのオブジェクトを作成して返す。
        /// </summary>
        /// <param name="lineSegment">図形情報</param>
        /// <returns>線情報クラスのオブジェクト</returns>
        private static CjsLineData CreateCjsShapeFromCogLineSegment(CogLineSegment lineSegment)
        {
            // Endpoints copy through unchanged, with the same two zeros that
            // CreateCjsShapeFromCogLine passes.
            return new CjsLineData(
                lineSegment.StartX,
                lineSegment.StartY,
                lineSegment.EndX,
                lineSegment.EndY,
                0,
                0,
                ConvertCogColor(lineSegment.Color),
                lineSegment.LineWidthInScreenPixels);
        }

        /// <summary>
        /// 指定された図形情報の値を持つマスクグラフィック情報クラスのオブジェクトを作成して返す。
        /// </summary>
        /// <param name="maskGraphic">図形情報</param>
        /// <returns>マスクグラフィック情報クラスのオブジェクト</returns>
        /// <remarks>
        /// 本来はマスクグラフィックの<see cref="CjsShapeBase" />オブジェクトを返す処理を実装したいが、CjsLayerクラスのDrawShapeメソッドにマスクグラフィックを引数に渡す定義が実装されていないため、未サポート図形としている。
        /// </remarks>
        private static CjsShapeBase CreateCjsShapeFromCogMaskGraphic(CogMaskGraphic maskGraphic)
        {
            // Always returns null after the warning; the parameter is not read.
            _logger.Warn("ドローイング層でサポートされていない図形情報「" + typeof(CogMaskGraphic).Name + "」が指定されました。");
            return null;
        }

        /// <summary>
        /// 指定された形状情報の値を持つ平行四辺形情報クラスのオブジェクトを作成して返す。
        /// </summary>
        /// <param name="parallelogram">形状情報</param>
        /// <returns>平行四辺形情報クラスのオブジェクト</returns>
        private static ICogGraphic CreateGraphicFromCjsParallelogram(CjsParallelogramData parallelogram)
        {
            // Rebuilds the rectangle from three points: X0,Y0 is the origin, X1,Y1 is passed as
            // the Y corner, and X2,Y2 is the opposite corner.
            var cogRectangleAffine = new CogRectangleAffine();
            // The X corner completes the parallelogram as opposite + origin - Y corner. Example:
            // origin (0,0), Y corner (0,10) and opposite (20,10) give the X corner (20,0).
            var cornerXX = parallelogram.X2 + (parallelogram.X0 - parallelogram.X1);
            var cornerXY = parallelogram.Y2 + (parallelogram.Y0 - parallelogram.Y1);
            cogRectangleAffine.SetOriginCornerXCornerY(parallelogram.X0, parallelogram.Y0, cornerXX, cornerXY, parallelogram.X1, parallelogram.Y1);
            return cogRectangleAffine;
        }

        /// <summary>
        /// 指定された図形情報の値を持つ点情報クラスのオブジェクトを作成して返す。
        /// </summary>
        /// <param name="point">図形情報</param>
        /// <returns>点情報クラスのオブジェクト</returns>
        private static ICogGraphic CreateGraphicFromCjsPoint(CjsPointData point)
        {
            // Only X and Y are copied; the marker's color and other properties stay at their
            // defaults.
            var cogPointMaker = new CogPointMarker();
            cogPointMaker.X = point.X;
            cogPointMaker.Y = point.Y;
            return cogPointMaker;
        }

        /// <summary>
        /// 指定された図形情報の値を持つ点情報クラスのオブジェクトを作成して返す。
        /// </summary>
        /// <param name="pointMarker">図形情報</param>
        /// <returns>形状情報</returns>
        private static CjsPointData CreateCjsShapeFromCogPointMarker(CogPointMarker pointMarker)
        {
            // Position passes through unchanged; color and line width are taken from the marker.
            return new CjsPointData(pointMarker.X, pointMarker.Y, ConvertCogColor(pointMarker.Color), pointMarker.LineWidthInScreenPixels);
        }

        /// <summary>
        /// 指定された図形情報の値から編集対象図形のデータオブジェクトを作成して返す。
        /// </summary>
        /// <param name="pointMarker">図形情報</param>
        /// <param name="url">URL</param>
        /// <returns>編集対象図形のデータオブジェクト</returns>
        private static CjsEditingShape CreateCjsShapeFromCogPointMarker4Editing(CogPointMarker pointMarker, string url)
        {
            var cjsShape = new CjsEditingPoint
                               {
                                   Shape = CreateCjsShapeFromGraphic(pointMarker),
                               };
            // A point marker may only be moved.
            cjsShape.Move = true;
            cjsShape.Url = url;
            return cjsShape;
        }

        /// <summary>
        /// 指定された図形情報の値を持つ多角形情報クラスのオブジェクトを作成して返す。
        /// </summary>
        /// <param name="polygon">図形情報</param>
        /// <returns>多角形情報クラスのオブジェクト</returns>
        private static ICogGraphic CreateGraphicFromCjsPolygon(CjsPolygonData polygon)
        {
            var cogPolygon = new CogPolygon();
            // Points is a flat x,y list, and integer division drops a trailing unpaired value. So
            // 7 numbers make 3 vertices, and fewer than 2 make a polygon with no vertices.
            for (var i = 0; i < polygon.Points.Length / 2; i++)
            {
                // Passing i as the index appends each vertex in list order.
                cogPolygon.AddVertex(polygon.Points[i * 2], polygon.Points[(i * 2) + 1], i);
            }

            return cogPolygon;
        }

        /// <summary>
        /// 指定された図形情報の値を持つ多角形情報クラスのオブジェクトを作成して返す。
        /// </summary>
        /// <param name="polygon">図形情報</param>
        /// <returns>形状情報</returns>
        private static CjsPolygonData CreateCjsShapeFromCogPolygon(CogPolygon polygon)
        {
            // Flattens the vertices into [x0, y0, x1, y1, ...], the same layout
            // CreateGraphicFromCjsPolygon reads back; a polygon with no vertices gives an empty
            // list.
            var points = new List<double>();
            for (var index = 0; index < polygon.NumVertices; index++)
            {
                polygon.GetVertex(index, out var x, out var y);
                points.Add(x);
                points.Add(y);
            }

            return new CjsPolygonData(
                points,
                ConvertCogColor(polygon.Color),
                polygon.LineWidthInScreenPixels,
                false);
        }

        /// <summary>
        /// 指定された図形情報の値から編集対象図形のデータオブジェクトを作成して返す。
        /// </summary>
        /// <param name="polygon">図形情報</param>
        /// <param name="url">URL</param>
        /// <returns>編集対象図形のデータオブジェクト</returns>
        private static CjsEditingShape CreateCjsShapeFromCogPolygon4Editing(CogPolygon polygon, string url)
        {
            var cjsShape = new CjsEditingPolygon
                               {
                                   Shape = CreateCjsShapeFromGraphic(polygon),
                               };
            // A polygon gets the widest set of edit permissions in this class: move, add, remove
            // and move vertices, scale and rotate.
            cjsShape.Move = true;
            cjsShape.AddPoints = true;
            cjsShape.RemovePoints = true;
            cjsShape.MovePoints = true;
            cjsShape.Scale = true;
            cjsShape.Rotate = true;
            cjsShape.Url = url;
            return cjsShape;
        }

        /// <summary>
        /// 指定された図形情報の値を持つ矩形情報クラスのオブジェクトを作成して返す。
        /// </summary>
        /// <param name="cogRectangle">図形情報</param>
        /// <returns>矩形情報クラスのオブジェクト</returns>
        private static CjsRegionData CreateCjsShapeFromCogRectangle(CogRectangle cogRectangle)
        {
            // Position and size pass through; the remaining arguments are fixed values that do not
            // depend on the rectangle.
            return new CjsRegionData(
                cogRectangle.X,
                cogRectangle.Y,
                cogRectangle.Width,
                cogRectangle.Height,
                0,
                0.0,
                false,
                false,
                false,
                false,
                ConvertCogColor(cogRectangle.Color),
                cogRectangle.LineWidthInScreenPixels);
        }

        /// <summary>
        /// 指定された図形情報の値を持つ平行四辺形情報クラスのオブジェクトを作成して返す。
        /// </summary>
        /// <param name="cogRectangleAffine">図形情報</param>
        /// <returns>平行四辺形情報クラスのオブジェクト</returns>
        private static CjsParallelogramData CreateCjsShapeFromCogRectangleAffine(CogRectangleAffine cogRectangleAffine)
        {
            // Arguments are grouped as the three X values and then the three Y values, each in the
            // order origin, Y corner, opposite corner. The X corner is not stored, and
            // CreateGraphicFromCjsParallelogram recomputes it from the other three.
            return new CjsParallelogramData(
                cogRectangleAffine.CornerOriginX,
                cogRectangleAffine.CornerYX,
                cogRectangleAffine.CornerOppositeX,
                cogRectangleAffine.CornerOriginY,
                cogRectangleAffine.CornerYY,
                cogRectangleAffine.CornerOppositeY,
                ConvertCogColor(cogRectangleAffine.Color),
                cogRectangleAffine.LineWidthInScreenPixels);
        }

        /// <summary>
        /// 指定された図形情報の値から編集対象図形のデータオブジェクトを作成して返す。
        /// </summary>
        /// <param name="cogRectangleAffine">図形情報</param>
        /// <param name="url">URL</param>
        /// <returns>編集対象図形のデータオブジェクト</returns>
        private static CjsEditingShape CreateCjsShapeFromCogRectangleAffine4Editing(CogRectangleAffine cogRectangleAffine, string url)
        {
            var cjsShape = new CjsEditingParallelogram
                               {
                                   Shape = CreateCjsShapeFromGraphic(cogRectangleAffine),
                                   Move = true,
                                   Resize = true,
                               };
            // A rotated rectangle may be moved, resized, rotated and skewed.
            cjsShape.Rotate = true;
            cjsShape.Skew = true;
            cjsShape.Url = url;
            return cjsShape;
        }

        /// <summary>
        /// 指定された図形情報の値から編集対象図形のデータオブジェクトを作成して返す。
        /// </summary>
        /// <param name="cogRectangle">図形情報</param>
        /// <param name="url">URL</param>
        /// <returns>編集対象図形のデータオブジェクト</returns>
        private static CjsEditingShape CreateCjsShapeFromCogRectangle4Editing(CogRectangle cogRectangle, string url)
        {
            var cjsShape = new CjsEditingRegion
                               {
                                   Shape = CreateCjsShapeFromGraphic(cogRectangle),
                                   Move = true,
                               };
            // An axis-aligned rectangle may be moved and resized.
            cjsShape.Resize = true;
            cjsShape.Url = url;
            return cjsShape;
        }

        /// <summary>
        /// 指定された図形情報の値を持つ矩形情報クラスのオブジェクトを作成して返す。
        /// </summary>
        /// <param name="region">図形情報</param>
        /// <returns>矩形情報クラスのオブジェクト</returns>
        private static CogRectangle CreateGraphicFromCjsRegion(CjsRegionData region)
        {
            // Only position and size are copied, and the return type is the concrete CogRectangle.
            var cogRectangle = new CogRectangle();
            cogRectangle.SetXYWidthHeight(region.X, region.Y, region.Width, region.Height);
            return cogRectangle;
        }
    }
}
