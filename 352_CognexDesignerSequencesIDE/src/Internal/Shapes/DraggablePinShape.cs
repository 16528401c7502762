using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cognex.Designer.Sequences.IDE.Internal.Shapes
{
    /// <summary>
    /// The pin the dragged-pin adorner draws while a link is dragged: a dot at (CenterX, CenterY) and the
    /// line from it to LineEndX at the same height (the adorner sets the three before each arrange).
    /// </summary>
    public class DraggablePinShape : Shape
    {
        public DraggablePinShape()
        {
            this.Stroke = Brushes.Black;
            this.StrokeThickness = 1;
        }

        public double CenterX { get; set; }

        public double CenterY { get; set; }

        public double LineEndX { get; set; }

        /// <summary>Radius of the dot; the pin shapes of the blocks are 10 wide.</summary>
        private const double Radius = 5;

        protected override Geometry DefiningGeometry
        {
            get
            {
                var center = new Point(this.CenterX, this.CenterY);
                var group = new GeometryGroup();
                group.Children.Add(new LineGeometry(center, new Point(this.LineEndX, this.CenterY)));
                group.Children.Add(new EllipseGeometry(center, Radius, Radius));
                return group;
            }
        }
    }
}
