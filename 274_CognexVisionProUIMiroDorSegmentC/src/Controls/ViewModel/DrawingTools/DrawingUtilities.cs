using MivaNix;
using System;
using System.Collections.Generic;
using System.Windows;

namespace Cognex.VisionProUI.MiroDor.Segment.Controls.Controls.ViewModel.DrawingTools {
    // DrawingUtilities is a class of helper functions that assist Drawing Tool implementations.
    // It creates shapes with the given render settings applied, and maps points between the image's coordinate spaces.
    public class DrawingUtilities {
        // Gets the distance between the 2 given points.
        public static double PointDistance(Point point1, Point point2) {
            // Euclidean distance. For example, (0,0) and (3,4) give 5.
            return
                Math.Sqrt(
                    Math.Pow(point1.X - point2.X, 2) +
                    Math.Pow(point1.Y - point2.Y, 2));
        }

        // Determines if the given point lies within image.
        public static bool IsPointInImage(Point point, IImage image) {
            // Bounds are inclusive. With a width of 640, a pixel X of exactly 640 still counts as
            // inside.
            var pixelFromImageSsnTransform = image.GetTransform("#", image.SelectedSpaceName);

            var pointInPixelCoords = MapPointUsingTransform(point, pixelFromImageSsnTransform);

            return
                pointInPixelCoords.X >= 0 &&
                pointInPixelCoords.Y >= 0 &&
                pointInPixelCoords.X <= image.Width &&
                pointInPixelCoords.Y <= image.Height;
        }

        // Clamps the given point to the given image's bounds.
        public static void ClampPointToImageBounds(ref Point point, IImage image) {
            var pixelFromImageSsnTransform = image.GetTransform("#", image.SelectedSpaceName);

            var pointInPixelCoords = MapPointUsingTransform(point, pixelFromImageSsnTransform);

            // Each axis is clamped on its own. For a 640x480 image, (700,-5) becomes (640,0), and
            // (-3,200) becomes (0,200).
            if (pointInPixelCoords.X < 0) {
                pointInPixelCoords.X = 0;
            }
            else if (pointInPixelCoords.X > image.Width) {
                pointInPixelCoords.X = image.Width;
            }

            if (pointInPixelCoords.Y < 0) {
                pointInPixelCoords.Y = 0;
            }
            else if (pointInPixelCoords.Y > image.Height) {
                pointInPixelCoords.Y = image.Height;
            }

            // The clamped point is mapped back so the caller keeps working in the selected space.
            // The cast throws InvalidCastException if this transform is not a Transform2DLinear.
            var imageSsnFromPixelTransform = (Transform2DLinear)image.GetTransform(image.SelectedSpaceName, "#");
            point = MapPointUsingTransform(pointInPixelCoords, imageSsnFromPixelTransform);
        }

        // Maps the given point through the given transform; returns the point unchanged if there is no transform.
        public static Point MapPointUsingTransform(Point point, ITransform2D transform) {
            // A null transform means no mapping is applied, so the point is returned as given.
            if (transform == null) {
                return point;
            }

            double transformedX, transformedY;
            transform.MapPoint(point.X, point.Y, out transformedX, out transformedY);

            return new Point(transformedX, transformedY);
        }

        // Creates a circle shape and applies render settings before returning the shape.
        public static Circle CreateCircle(RenderSettings settings, Point center, double radius) {
            var circle = new Circle();
            circle.SetCenterRadius(center.X, center.Y, radius);

            ApplyRenderSettingsToGraphic(circle, settings);

            return circle;
        }

        // Creates a line segment shape and applies render settings before returning the shape.
        // Returns null if the start and end points coincide.
        public static LineSegment CreateLineSegment(RenderSettings settings, Point startPoint, Point endPoint) {
            // Points closer than 0.0001 give null. AddShape ignores null, so callers can pass the
            // result straight through.
            if (PointDistance(startPoint, endPoint) < 0.0001) {
                return null;
            }

            var lineSegment = new LineSegment();
            lineSegment.SetStartEnd(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y);

            ApplyRenderSettingsToGraphic(lineSegment, settings);

            return lineSegment;
        }

        // Creates a polygon shape from the given vertices and applies render settings before returning the shape.
        public static Polygon CreatePolygon(RenderSettings settings, List<Point> points) {
            var polygon = new Polygon();

            // Each vertex is added at the next index, starting from 0.
            var pointVertexCount = 0;
            foreach (var currentPoint in points) {
                // Each index equals the current vertex count, so vertices keep list order. An
                // empty list yields a polygon with no vertices.
                polygon.AddVertex(currentPoint.X, currentPoint.Y, pointVertexCount);
                pointVertexCount++;
            }
            ApplyRenderSettingsToGraphic(polygon, settings);

            return polygon;
        }

        // Applies the colors and line width of the given render settings to the shape.
        public static void ApplyRenderSettingsToGraphic(GraphicInteractiveBase shape, RenderSettings settings) {
            shape.Color = settings.Color;
            shape.FillColor = settings.FillColor;

            // If the stroke thickness is zero, the shape color is set to the fill color.
            if (settings.StrokeThickness > 0) {
                shape.LineWidthInScreenPixels = settings.StrokeThickness;
            }
            else {
                shape.Color = shape.FillColor;
            }
        } 
    }
}
