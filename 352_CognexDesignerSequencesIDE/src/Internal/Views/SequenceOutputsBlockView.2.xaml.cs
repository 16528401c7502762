/*
 * Renders the outputs block and answers geometry queries about its body, the Path element named
 * "Body". The border limits map the body's top and bottom edges into an ancestor's coordinates.
 * GetProjectedBorderPoint gets outline points from GetPathSegment, keeps the non-horizontal edges
 * through GetHorizontalLines, and interpolates an X on the first edge whose Y range contains the
 * point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

namespace Cognex.Designer.Sequences.IDE.Internal.Views
{
    /// <summary>
    /// Interaction logic for SequenceOutputsBlockView.xaml
    /// </summary>
    [ExportAsBlockView(typeof(OutputsBlock), ViewType = typeof(SequenceOutputsBlockView))]
    [System.Composition.Shared]
    public partial class SequenceOutputsBlockView : BlockView, IBorderedBlockView
    {
        private System.Windows.Shapes.Path path;

        /// <summary>
        /// Gets the body - the <see cref="Path"/> type element.
        /// </summary>
        public System.Windows.Shapes.Path Path
        {
            // Caches the first visual child Path named "Body"; a null result is not cached, so the
            // search repeats on the next access.
            get { return this.path ?? (this.path = this.FindVisualChildren<System.Windows.Shapes.Path>(obj => obj.Name == "Body").FirstOrDefault()); }
        }

        /// <summary>
        /// A parameterless constructor
        /// </summary>
        public SequenceOutputsBlockView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Maps the body's top-left origin, so the result is its top edge in ancestor coordinates.
        /// </summary>
        public double GetTopBorderLimit(System.Windows.Media.Visual ancestor) => this.Path.TransformToAncestor(ancestor).Transform(new Point(0, 0)).Y;

        /// <summary>
        /// Takes the bottom-left corner of the body in ancestor coordinates, so a scale between the
        /// body and the ancestor is applied to the bottom limit.
        /// </summary>
        public double GetBottomBorderLimit(System.Windows.Media.Visual ancestor) => this.Path.TransformToAncestor(ancestor).Transform(new Point(0, this.Path.ActualHeight)).Y;

        public Point GetProjectedBorderPoint(System.Windows.Media.Visual ancestor, Point point, bool onInputSide)
        {
            var setPoints = this.GetPathSegment(ancestor);
            var points = GetHorizontalLines(setPoints);

            foreach (var set in points)
            {
                Point start = set.Item1.Y < set.Item2.Y ? set.Item1 : set.Item2;
                Point end = set.Item1.Y > set.Item2.Y ? set.Item1 : set.Item2;

                // The 1e-05 tolerance lets a point exactly at an edge's end count as inside its Y
                // range.
                bool belowStart = point.Y > start.Y || Math.Abs(point.Y - start.Y) < 1e-05;
                bool aboveEnd = point.Y < end.Y || Math.Abs(point.Y - end.Y) < 1e-05;

                if (belowStart && aboveEnd)
                {
                    // Linear interpolation along the edge: for start (0,0), end (10,20) and
                    // point.Y 5, X is 10*5/20+0 = 2.5.
                    return new Point((end.X - start.X) * (point.Y - start.Y) / (end.Y - start.Y) + start.X, point.Y);
                }
            }

            // No edge spans the point's Y, so (0,0) is returned.
            return default(Point);
        }

        private List<Point> GetPathSegment(Visual a)
        {
            GeneralTransform transform = this.Path.TransformToAncestor(a);

            // First project scale transform to the points
            ScaleTransform scale = new ScaleTransform(this.Path.ActualWidth, this.Path.ActualHeight);
            // Parses the body geometry back from its string form; only the first figure's start
            // point and its first segment, when that is a PolyLineSegment, are used, each point
            // scaled by the body's actual size before mapping to the ancestor.
            PathFigureCollection collection = PathFigureCollection.Parse(this.Path.Data.ToString());

            // Extents project to ancestor
            List<Point> points = new List<Point>() { transform.Transform(scale.Transform(collection.First().StartPoint)) };
            if (collection.First().Segments.First() is PolyLineSegment segment)
            {
                points.AddRange(segment.Points.Select(point => transform.Transform(scale.Transform(point))));
            }

            return points;
        }

        private static IEnumerable<Tuple<Point, Point>> GetHorizontalLines(List<Point> t)
        {
            List<Tuple<Point, Point>> list = new List<Tuple<Point, Point>>();
            // Pairs only consecutive points, so no edge joins the last point back to the first;
            // pairs with equal Y are dropped, which keeps the interpolation's divisor nonzero.
            for (int i = 0; i < t.Count - 1; ++i)
            {
                if (Math.Abs(t[i].Y - t[i + 1].Y) > 1e-05)
                {
                    list.Add(new Tuple<Point, Point>(t[i], t[i + 1]));
                }
            }

            return list;
        }
    }
}
