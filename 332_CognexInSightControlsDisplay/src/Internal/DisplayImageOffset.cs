using System;
using System.Drawing;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// The 0,0 point in graphics logical coordinate space is relative to the location of the image.
  /// This is set at the upper left corner of the image when its displayed rectangle is smaller than the control area.
  /// Pan & Zoom may change this relationship, so this class tracks changes to the dependent properties.
  /// </summary>
  internal sealed class DisplayImageOffset : DynamicValueComputed
  {
    /// <summary>
    /// Scale factor of the displayed image in request display port coordinate space.
    /// When this changes, the offset may need to be modified.
    /// </summary>
    private readonly DisplayImageScale mImageScale;

    /// <summary>
    /// Dimensions of the image area.
    /// Can affect offset if the Image area is smaller than the control area.
    /// </summary>
    private readonly DisplaySensorPositioningMap mSensorPositioningMap;

    /// <summary>
    /// Required scrolling status.
    /// </summary>
    private readonly DisplayImageZoomScrollRequirements mImageZoomScrollRequirements;

    /// <summary>
    /// Required image mode.
    /// </summary>
    private readonly DisplayImageZoomMode mImageZoomMode;

    /// <summary>
    /// Bounds of the InSight display.
    /// Can affect offset if the Image area is smaller than the control area.
    /// </summary>
    private DisplayBounds mBounds;
    
    /// <summary>
    /// Actually displayed rectangle within the InSight display.
    /// Can affect offset if the Image area is smaller than the control area.
    /// </summary>
    private readonly DisplayImageDrawingRectangle mImageDrawingRectangle;

    /// <summary>
    /// Image orientation.
    /// </summary>
    private DisplayImageOrientation mImageOrientation;

    /// <summary>
    /// Offset from graphical logical coord space to the image coord space.
    /// </summary>
    private PointF mValue;

    public DisplayImageOffset(
      DisplayImageScale imageScale,
      DisplaySensorPositioningMap sensorPositioningMap,
      DisplayImageZoomScrollRequirements imageZoomScrollRequirements,
      DisplayImageZoomMode imageZoomMode,
      DisplayBounds bounds,
      DisplayImageDrawingRectangle imageDrawingRectangle,
      DisplayImageOrientation imageOrientation
    )
      : base(imageScale, sensorPositioningMap, imageZoomScrollRequirements, imageZoomMode, bounds, imageDrawingRectangle, imageOrientation)
    {
      mImageScale = imageScale;
      mSensorPositioningMap = sensorPositioningMap;
      mImageZoomScrollRequirements = imageZoomScrollRequirements;
      mImageZoomMode = imageZoomMode;
      mBounds = bounds;
      mImageDrawingRectangle = imageDrawingRectangle;
      mImageOrientation = imageOrientation;
    }

    /// <summary>
    /// Image offset.
    /// </summary>
    public PointF Value
    {
      get
      {
        Validate();
        return mValue;
      }
      set
      {
        // In Fit mode assignments are ignored; the offset is then driven only by Update.
        if (mImageZoomMode.Value != SolmetorDisplayZoom.Fit)
        {
          value = ConstrainOffset(value);

          if (mValue != value)
          {
            mValue = value;
            OnChanged();
          }
        }
      }
    }

    /// <summary>
    /// Constrain offset such that graphic does not center on work area unless necessary.
    /// </summary>
    private PointF ConstrainOffset(PointF offset)
    {
      var scale = mImageScale.Value;
      
      var positioningSize = mSensorPositioningMap.PositioningSize;

      // With no positioning size there is nothing to constrain against, so the offset passes
      // through unchanged.
      if (positioningSize.IsEmpty)
      {
        return offset;
      }

      // Scaled size is capped at int.MaxValue so the conversion cannot overflow.
      positioningSize.Width = Convert.ToInt32(Math.Min(positioningSize.Width * scale, int.MaxValue));
      positioningSize.Height = Convert.ToInt32(Math.Min(positioningSize.Height * scale, int.MaxValue));

      var imageDrawingRectangle = mImageDrawingRectangle.Value;

      // When the view is taller than the scaled image, the offset becomes negative to center the
      // image; e.g. image 300 and view 500 at scale 1 give -100.
      if (imageDrawingRectangle.Height > positioningSize.Height)
      {
        offset.Y = (float)((positioningSize.Height - imageDrawingRectangle.Height) / scale / 2);
      }
      else
      {
        // Otherwise the offset is kept between 0 and the overhang in image units, so panning
        // cannot pass either edge.
        offset.Y = Math.Max(offset.Y, 0);
        offset.Y = Math.Min(offset.Y, (float)((positioningSize.Height - imageDrawingRectangle.Height) / scale));
      }

      if (imageDrawingRectangle.Width > positioningSize.Width)
      {
        offset.X = (float)((positioningSize.Width - imageDrawingRectangle.Width) / scale / 2);
      }
      else
      {
        offset.X = Math.Max(offset.X, 0);
        offset.X = Math.Min(offset.X, (float)((positioningSize.Width - imageDrawingRectangle.Width) / scale));
      }

      return offset;
    }

    protected override void Update()
    {
      // Re-constrain the stored offset when scale, size or drawing area changes, so an old pan
      // stays in bounds.
      var constrainedOffset = ConstrainOffset(mValue);

      if (mValue != constrainedOffset)
      {
        mValue = constrainedOffset;
        OnChanged();
      }
    }
  }
}
