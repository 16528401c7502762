using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cognex.Designer.Sequences.IDE.Internal.Shapes
{
    /// <summary>
    /// The arrow a block draws for one of its pins (no part holds it; written for the sequence
    /// editor and the link view, which take the pin from the mouse event's source and draw links
    /// from its <see cref="HotPoint"/>). The pin's view model is the shape's DataContext.
    /// </summary>
    public abstract class PinShapeBase : Shape
    {
        protected PinShapeBase()
        {
            this.Fill = Brushes.Gray;
            this.Width = 10;
            this.Height = 10;
        }

        /// <summary>The point, in the shape's own coordinates, where a link meets the pin.</summary>
        public abstract Point HotPoint { get; }

        /// <summary>An arrow pointing right across the shape's box, as pins point along the data flow.</summary>
        protected override Geometry DefiningGeometry
        {
            get
            {
                var width = double.IsNaN(this.Width) ? this.ActualWidth : this.Width;
                var height = double.IsNaN(this.Height) ? this.ActualHeight : this.Height;
                var figure = new PathFigure(new Point(0, 0), new PathSegment[]
                {
                    new LineSegment(new Point(width, height / 2), true),
                    new LineSegment(new Point(0, height), true)
                }, true);
                return new PathGeometry(new[] { figure });
            }
        }
    }
}
