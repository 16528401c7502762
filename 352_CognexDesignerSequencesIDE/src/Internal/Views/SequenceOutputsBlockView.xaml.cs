/*
 * Draws an outputs block whose outline is the child Path named "Path", and reports that outline's
 * geometry in the coordinates of a given ancestor visual. The Path is looked up once and then
 * cached. GetPoints reads the first figure's start point and polyline points, scales them by the
 * Path's rendered size and maps them to the ancestor. GetSegments pairs neighbouring points and
 * drops horizontal pairs. GetProjectedBorderPoint then finds the first remaining segment whose
 * vertical span holds a Y and interpolates the X there.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Views
{
    using System;
    using System.Collections.Generic;
    using System.Composition;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using Cognex.Designer.Sequences.Internal.Blocks;
    using Cognex.Designer.Sequences.Internal.Blocks.Logic;

    [ExportAsBlockView(new[] { typeof(OutputsBlock) }, ViewType = typeof(SequenceOutputsBlockView))]
    [Shared]
    public partial class SequenceOutputsBlockView : BlockView, IBorderedBlockView
    {
        private Path path;

        public Path Path
        {
            // Takes the first match in the visual tree. If there is none, the field stays null and
            // the search runs again on the next access.
            get { return this.path ?? (this.path = this.FindVisualChildren<Path>(obj => obj.Name == "Path").FirstOrDefault()); }
        }

        public SequenceOutputsBlockView()
            : base()
        {
            this.InitializeComponent();
        }

        public double GetTopBorderLimit(Visual ancestor)
        {
            // The top edge is the Path's local origin mapped to the ancestor, so only its Y is
            // returned.
            return this.Path.TransformToAncestor(ancestor).Transform(new Point(0, 0)).Y;
        }

        public double GetBottomBorderLimit(Visual ancestor)
        {
            // The bottom edge is local Y equal to ActualHeight, mapped to the ancestor.
            return this.Path.TransformToAncestor(ancestor).Transform(new Point(0, this.Path.ActualHeight)).Y;
        }

        public Point GetProjectedBorderPoint(Visual ancestor, Point point, bool onInputSide)
        {
            foreach (var pair in GetSegments(GetPoints(ancestor)))
            {
                Point upper = pair.Item1.Y < pair.Item2.Y ? pair.Item1 : pair.Item2;
                Point lower = pair.Item1.Y > pair.Item2.Y ? pair.Item1 : pair.Item2;

                // The 1e-5 tolerance makes both segment endpoints count as inside, so a Y lying
                // exactly on a vertex still matches.
                if ((point.Y > upper.Y || Math.Abs(point.Y - upper.Y) < 1e-5)
                    && (point.Y < lower.Y || Math.Abs(point.Y - lower.Y) < 1e-5))
                {
                    double left = upper.X;
                    double top = upper.Y;
                    double right = lower.X;
                    double bottom = lower.Y;

                    // Linear interpolation along the segment. For example, upper (10,0) and lower
                    // (30,20) with point.Y 5 give X = 20*5/20+10 = 15.
                    return new Point((right - left) * (point.Y - top) / (bottom - top) + left, point.Y);
                }
            }

            // Returned when no segment spans the Y, giving (0,0).
            return default(Point);
        }

        private List<Point> GetPoints(Visual ancestor)
        {
            var transform = this.Path.TransformToAncestor(ancestor);
            // Path data coordinates are treated as fractions of the rendered size, so (0.5,1) on a
            // 40x20 Path becomes (20,20).
            var localToAncestor = new ScaleTransform(this.Path.ActualWidth, this.Path.ActualHeight);
            // Rebuilds figures from the data's string form. Only the first figure and its first
            // segment are read, and they must exist.
            var figures = PathFigureCollection.Parse(this.Path.Data.ToString());
            var points = new List<Point> { transform.Transform(localToAncestor.Transform(figures.First().StartPoint)) };
            var segment = figures.First().Segments.First() as PolyLineSegment;

            // If the first segment is not a polyline, the list holds only the start point, and no
            // segments result.
            if (segment != null)
            {
                points.AddRange(segment.Points.Select(point => transform.Transform(localToAncestor.Transform(point))));
            }

            return points;
        }

        private static IEnumerable<Tuple<Point, Point>> GetSegments(List<Point> points)
        {
            var list = new List<Tuple<Point, Point>>();

            for (int i = 0; i < points.Count - 1; i++)
            {
                // Skipping horizontal pairs keeps bottom minus top away from zero in the
                // interpolation.
                if (Math.Abs(points[i].Y - points[i + 1].Y) > 1e-5)
                {
                    list.Add(new Tuple<Point, Point>(points[i], points[i + 1]));
                }
            }

            return list;
        }
    }
}
