/*
 * Aligns a set of rectangles to the first one in the array. The constructor copies the first
 * element's geometry into ReferenceBounds once. SetPosition then moves one element by the gap
 * between its edge or center and the matching edge or center of that copy.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal.Commands
{
  public class AlignCommand : PositioningCommand<AlignmentMode>
  {
    protected Bounds ReferenceBounds { get; private set; }
    
    public AlignCommand(IRectangle[] elements, AlignmentMode alignMode)
      : base(elements, alignMode)
    {
      // With no elements, ReferenceBounds keeps its default and nothing is captured.
      if (elements.Length == 0)
        return;
      // The values are copied into a new Bounds, so moving elements[0] later does not shift the
      // target.
      this.ReferenceBounds = new Bounds(elements[0].X, elements[0].Y, elements[0].Width, elements[0].Height, elements[0].Rotation, elements[0].RotationCenterX, elements[0].RotationCenterY);
    }
    
    protected override string GetCommandType() => Resources.Get("AlignCommandName");
    
    protected override void SetPosition(IRectangle e, AlignmentMode args)
    {
      switch (args)
      {
        case AlignmentMode.Lefts:
          Bounds bounds1 = new Bounds(e);
          // For example, a reference Left of 10 and an element Left of 25 gives X += -15.
          e.X += this.ReferenceBounds.Left - bounds1.Left;
          break;
        case AlignmentMode.Rights:
          Bounds bounds2 = new Bounds(e);
          e.X += this.ReferenceBounds.Left + this.ReferenceBounds.Width - (bounds2.Left + bounds2.Width);
          break;
        case AlignmentMode.Centers:
          Bounds bounds3 = new Bounds(e);
          // Centers compares midpoints: a reference of Left 0, Width 100 (mid 50) and an element
          // of Left 10, Width 20 (mid 20) gives X += 30.
          e.X += this.ReferenceBounds.Left + this.ReferenceBounds.Width / 2.0 - (bounds3.Left + bounds3.Width / 2.0);
          break;
        case AlignmentMode.Tops:
          Bounds bounds4 = new Bounds(e);
          e.Y += this.ReferenceBounds.Top - bounds4.Top;
          break;
        case AlignmentMode.Middles:
          Bounds bounds5 = new Bounds(e);
          e.Y += this.ReferenceBounds.Top + this.ReferenceBounds.Height / 2.0 - (bounds5.Top + bounds5.Height / 2.0);
          break;
        case AlignmentMode.Bottoms:
          Bounds bounds6 = new Bounds(e);
          e.Y += this.ReferenceBounds.Top + this.ReferenceBounds.Height - (bounds6.Top + bounds6.Height);
          break;
      }
    }
  }
}
