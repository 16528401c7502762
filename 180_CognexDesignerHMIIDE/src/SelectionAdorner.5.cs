/*
 * Draws a drag-selection rectangle over an adorned element, spanning StartPoint to EndPoint.
 * Callers set the points and then call Update, which shows or hides the rectangle and asks the
 * adorner layer to lay out again, which leads to ArrangeOverride.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cognex.Designer.HMI.IDE
{
  public partial class SelectionAdorner : Adorner
  {
    private Rectangle rect;

    private VisualCollection visualChildren;

    protected override int VisualChildrenCount
    {
      get
      {
        return this.visualChildren.Count;
      }
    }

    public Rectangle Rectangle
    {
      get
      {
        return this.rect;
      }
    }

    public Point StartPoint { get; set; }

    public Point EndPoint { get; set; }

    public void Update()
    {
      Rect rect = default(Rect);
      rect = new Rect(this.StartPoint, this.EndPoint);

      // A drag from (0,0) to (8,50) is 8 wide, so the rectangle stays hidden until both sides
      // exceed 10.
      if (rect.Width <= 10 || rect.Height <= 10)
        this.Rectangle.Visibility = Visibility.Hidden;
      else
        this.Rectangle.Visibility = Visibility.Visible;

      AdornerLayer parent = (AdornerLayer)this.Parent;
      if (parent != null)
        parent.Update(this.AdornedElement);
    }

    protected override Size ArrangeOverride(Size finalSize)
    {
      // An EndPoint of (0,0) counts as not yet set, so the rectangle is not arranged.
      if ((this.EndPoint.X != 0) || (this.EndPoint.Y != 0))
      {
        this.Rectangle.Arrange(new Rect(this.StartPoint, this.EndPoint));
      }
      return finalSize;
    }

    protected override Visual GetVisualChild(int index)
    {
      return this.visualChildren[index];
    }
  }
}
