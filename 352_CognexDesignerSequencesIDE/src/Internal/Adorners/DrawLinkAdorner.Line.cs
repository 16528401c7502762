using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cognex.Designer.Sequences.IDE.Internal.Adorners
{
    /// <summary>
    /// The other half of the link-drawing adorner (DrawLinkAdorner.2.cs): the line it shows, from
    /// the start point to the end point, and the points and validity the line is drawn from.
    /// </summary>
    public partial class DrawLinkAdorner : Adorner
    {
        private readonly Line _adornerSkeleton = new Line { StrokeThickness = 2, IsHitTestVisible = false, StrokeDashArray = new DoubleCollection() };

        private Point _endPoint;

        private Point _startPoint;

        private bool _IsValidLink;

        public DrawLinkAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            this.IsHitTestVisible = false;
            this.AddVisualChild(this._adornerSkeleton);
        }
    }
}
