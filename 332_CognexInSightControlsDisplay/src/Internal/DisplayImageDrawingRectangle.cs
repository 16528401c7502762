/*
 * Computes the rectangle the image is drawn into, starting from the display bounds. When grid
 * lines are shown and the grid starts at column and row 0, it leaves room for the header and
 * border. Value returns the cached rectangle after Validate, and Update recomputes it and raises
 * OnChanged only when the result differs.
 */
using System.Drawing;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// General class for tracking the image drawing rectangle.
  /// </summary>
  internal sealed class DisplayImageDrawingRectangle : DynamicValueComputed
  {
    /// <summary>
    /// Bounds of the InSight display.
    /// </summary>
    private readonly DisplayBounds mBounds;

    /// <summary>
    /// Dimensions of the displayable grid.
    /// </summary>
    private readonly DisplayGridDimensions mGridDimensions;

    /// <summary>
    /// Current state of the show grid lines property.
    /// </summary>
    private readonly DisplayShowGridLinesNow mShowGridLinesNow;

    private readonly DisplayHeaderSize mHeaderSize;

    /// <summary>
    /// Current drawing rectangle.
    /// </summary>
    private Rectangle mValue;

    public DisplayImageDrawingRectangle(DisplayBounds bounds, DisplayGridDimensions gridDimensions, DisplayShowGridLinesNow showGridLinesNow, DisplayHeaderSize headerSize)
      : base(bounds, gridDimensions, showGridLinesNow, headerSize)
    {
      mBounds = bounds;
      mGridDimensions = gridDimensions;
      mShowGridLinesNow = showGridLinesNow;
      mHeaderSize = headerSize;
    }

    public Rectangle Value
    {
      get
      {
        Validate();
        return mValue;
      }
    }

    protected override void Update()
    {
      var drawingRectangle = mBounds.Value;

      // The left and top edges move in by the header plus one border, and the size shrinks by the
      // header plus a border on each side. For example, bounds 0,0,200,100 with a 30x20 header and
      // a border width of 1 give 31,21,168,78.
      if (mShowGridLinesNow.Value && mGridDimensions.GridBounds.X == 0 && mGridDimensions.GridBounds.Y == 0)
      {
        drawingRectangle.X += mHeaderSize.ScaledSize.Width + SolmetorInSightDisplayController.BorderWidth;
        drawingRectangle.Width -= mHeaderSize.ScaledSize.Width + (2 * SolmetorInSightDisplayController.BorderWidth);
        drawingRectangle.Y += mHeaderSize.ScaledSize.Height + SolmetorInSightDisplayController.BorderWidth;
        drawingRectangle.Height -= mHeaderSize.ScaledSize.Height + (2 * SolmetorInSightDisplayController.BorderWidth);
      }

      // A small display can make the subtraction negative, so both sizes are floored at 0.
      if (drawingRectangle.Width < 0)
      {
        drawingRectangle.Width = 0;
      }

      if (drawingRectangle.Height < 0)
      {
        drawingRectangle.Height = 0;
      }

      // Tracing and OnChanged happen only on a real change, so recomputing an identical rectangle
      // raises nothing.
      if (mValue != drawingRectangle)
      {
        Cognex.Explorer.Diagnostics.SolmetorTrace.Ise.CropScale.TraceMessage(
          "ImageDrawingRect = {0}",
          drawingRectangle
          );
        mValue = drawingRectangle;
        OnChanged();
      }
    }
  }
}
