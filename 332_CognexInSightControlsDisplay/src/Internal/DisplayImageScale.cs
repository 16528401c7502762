using System;
using Cognex.Explorer.Diagnostics;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// General class for tracking the image scale.
  /// </summary>
  internal sealed class DisplayImageScale : DynamicValueComputed
  {
    /// <summary>
    /// Zoom mode used to determine the scale when zooming.
    /// </summary>
    private readonly DisplayImageZoomScrollRequirements mImageZoomScrollRequirements;

    /// <summary>
    /// Scale factor of the displayed image in request display port coordinate space.
    /// </summary>
    private double mValue = 1.0;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="imageZoomScrollRequirements"></param>
    public DisplayImageScale(DisplayImageZoomScrollRequirements imageZoomScrollRequirements)
      : base(imageZoomScrollRequirements)
    {
      mImageZoomScrollRequirements = imageZoomScrollRequirements;
    }

    /// <summary>
    /// Image scale.
    /// </summary>
    public double Value
    {
      get
      {
        Validate();
        return mValue;
      }
      set
      {
        // Zero or negative scales are rejected; ConstrainOffset divides by this value.
        if (value <= 0.0)
        {
          throw new ArgumentOutOfRangeException(
            "Scale",
            InSightDisplay.ImageScaleMustBePositiveException
          );
        }

        // While zoom/scroll requirements are in force the scale is computed and assignments are
        // silently ignored.
        if (!mImageZoomScrollRequirements.Required && (value != mValue))
        {
          mValue = value;
          OnChanged();
        }
      }
    }

    /// <summary>
    /// Update the scale factor from inputs.
    /// </summary>
    protected override void Update()
    {
      // Outside of required zoom the last assigned scale is kept.
      if (mImageZoomScrollRequirements.Required)
      {
        var newScale = mImageZoomScrollRequirements.Scale;
        if (mValue != newScale)
        {
          SolmetorTrace.Ise.CropScale.TraceMessage(
            "ImageZoomScrollRequirements Update ImageScale = {0}",
            newScale
            );
          mValue = newScale;
          OnChanged();
        }
      }
    }
  }
}
