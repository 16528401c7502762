// The mark that the HMI editor draws over an element that may not be changed (GraphicControl adds it to the adorner
// layer above the element's content while the element is locked); no part holds it. It draws a small padlock at the
// content's top right corner and lets the mouse through.
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using Cognex.Designer.HMI.Internal;

namespace Cognex.Designer.HMI.Controls.Internal
{
    public class LockAdorner : Adorner
    {
        private LockAdorner(UIElement adornedElement) : base(adornedElement)
        {
            this.IsHitTestVisible = false;
        }

        /// <summary>The adorner layer above the element's content; null while the content is in no visual tree.</summary>
        public static AdornerLayer GetAdornerLayer(IElement element)
        {
            return element.Content == null ? null : AdornerLayer.GetAdornerLayer(element.Content);
        }

        public static LockAdorner CreateAdorner(IElement element)
        {
            return new LockAdorner(element.Content);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            double left = this.AdornedElement.RenderSize.Width - 12.0;
            var pen = new Pen(Brushes.DimGray, 1.5);
            // the shackle over the body
            drawingContext.DrawLine(pen, new Point(left + 2.0, 7.0), new Point(left + 2.0, 3.0));
            drawingContext.DrawLine(pen, new Point(left + 2.0, 3.0), new Point(left + 8.0, 3.0));
            drawingContext.DrawLine(pen, new Point(left + 8.0, 3.0), new Point(left + 8.0, 7.0));
            drawingContext.DrawRectangle(Brushes.Gold, new Pen(Brushes.DimGray, 1.0), new Rect(left, 7.0, 10.0, 7.0));
        }
    }
}
